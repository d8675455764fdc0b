/*
 * Loads a graph stored as XML, echoes the whole document, then prints each vertex's id, value and
 * children.
 */
namespace MT4Q6
{
    using System;
    using System.Linq;
    using System.Xml.Linq;

    class Program
    {
        static void Main(string[] args)
        {
            // The relative path is resolved against the process's current directory, not the
            // executable's location.
            var graph = XDocument.Load("../../Graph.xml");
            Console.Write(graph.ToString());
            Console.Write("\n\n");

            // Only vertex elements directly under a root element named graph are matched; any
            // other root name yields none.
            var vertices = from e in graph.Elements("graph").Elements("vertex") select e;

            foreach (var v in vertices)
            {
                var id = from e in v.Elements("id") select e;
                // ElementAt(0) throws if a vertex has no id element, and likewise for value below.
                Console.Write("\n  vertex id is {0}", id.ElementAt(0).Value);

                var value = from e in v.Elements("value") select e;
                Console.Write("\n  vertex value is {0}", value.ElementAt(0).Value);

                var child = from e in v.Elements("child") select e;
                int size = child.Count();
                for (int i = 0; i < size; i++) 
                {
                    Console.Write("\n  child is {0}", child.ElementAt(i).Value);
                }
            }

            Console.Write("\n\n");
        }
    }
}
