using System;
using System.Collections.Generic;

namespace MT4Q4
{
    /// <summary>
    /// A vertex holds one value and its outgoing edges; the same vertex may be a child of several
    /// vertices, including itself.
    /// </summary>
    public class Vertex<T>
    {
        private T t_;
        private List<Vertex<T>> children;
        /// <summary>
        /// The value stays default(T), which is null for reference types.
        /// </summary>
        public Vertex() { children = new List<Vertex<T>>(); } // default constructor

        public Vertex(T t)
        {
            t_ = t;
            children = new List<Vertex<T>>();
        }

        public void addChild(Vertex<T> v) { children.Add(v); } //add new child vertex

        public Vertex<T> this[int i] { get { return children[i]; } } //indexing the children

        public T value { get { return t_; } //getting and setting the value
                         set { t_ = value; } }


    }

    /// <summary>
    /// The graph only lists vertices; edges live in each Vertex's children list.
    /// </summary>
    public class Graph<T>
    {
        private List<Vertex<T>> vertices;
        public Graph() { vertices = new List<Vertex<T>>(); }

        public void addVertex(Vertex<T> v) { vertices.Add(v); } //add vertex to graph

        public Vertex<T> this[int i] { get { return vertices[i]; } //indexing the vertices
                                       set { vertices[i] = value; } }

    }


    class Program
    {
        static void Main(string[] args)
        {
            Vertex<string> one = new Vertex<string>("v1");  //create new vertices
            Vertex<string> two = new Vertex<string>("v2");
            Vertex<string> three = new Vertex<string>("v3");
            one.addChild(two); //add children
            two.addChild(three);
            // Closes the cycle back to v1, so following child 0 from any vertex never runs out of
            // children.
            three.addChild(one);

            Graph<string> g = new Graph<string>(); //create a graph
            g.addVertex(one); //add all vertices to the graph
            g.addVertex(two);
            g.addVertex(three);

            Vertex<string> tempVert = g[0]; //index the first vertex
            Console.Write("\n  first vertex has value {0}", tempVert.value); //get value
            // Each step follows child 0, so this walks v1 -> v2 -> v3; it throws
            // ArgumentOutOfRangeException if a vertex reached has no children.
            tempVert = tempVert[0]; //iterate through the graph
            Console.Write("\n  next vertex has value {0}", tempVert.value);
            tempVert = tempVert[0];
            Console.Write("\n  next vertex has value {0}", tempVert.value);

            Console.Write("\n\n");
        }
    }

}
