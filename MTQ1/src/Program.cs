using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MT_Q1
{
    class Program
    {
        static void Main(string[] args)
        {
            // The path is resolved against the process working directory, so Qual.xml must sit two
            // folders above it.
            XDocument xd = XDocument.Load("../../Qual.xml");
            Console.Write(xd.ToString());
            Console.Write("\n\n");

            IEnumerable<XElement> files = from e in xd.Elements("QualOut").Elements("file") select e;
            foreach (XElement file in files)
            {
                IEnumerable<XElement> fName = from e in file.Elements("name") select e;
                // ElementAt(0) throws if a file element has no name child.
                Console.Write("\n  {0}", fName.ElementAt(0).Value);

                // Children of every function element in this file are flattened into one sequence,
                // which is read below in consecutive groups of three.
                IEnumerable<XElement> f = from e in file.Elements("function").Elements() select e;
                // Integer division drops any remainder: with 7 children, max is 2 and the seventh
                // child is never printed.
                int max = f.Count() / 3;
                for (int i = 0; i < max; i++)
                {
                    Console.Write("\n    {0}", f.ElementAt(3 * i).Value);
                    Console.Write("\n      {0}", f.ElementAt(3 * i + 1).Value);
                    Console.Write("\n      {0}", f.ElementAt(3 * i + 2).Value);
                }
            }
            Console.Write("\n\n");
        }
    }
}
