/*
 * Loads Dist.xml, echoes it, then for each file under the DistInput root prints its first filename
 * and the children of its function elements in consecutive pairs, one pair per indented line.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace MT3Q4
{
    class Program
    {
        static void Main(string[] args)
        {
            XDocument xmlDoc = XDocument.Load("../../Dist.xml");
            Console.Write(xmlDoc.ToString());

            Console.Write("\n\n");

            IEnumerable<XElement> files =
                from e in xmlDoc.Elements("DistInput").Elements("file")
                select e;

            foreach (XElement e in files)
            {
                IEnumerable<XElement> fileNames =
                    from e2 in e.Elements("filename")
                    select e2;
                // ElementAt(0) throws if a file element has no filename child.
                Console.Write("\n  {0}", fileNames.ElementAt(0).Value);

                IEnumerable<XElement> funcChildren =
                    from e2 in e.Elements("function").Elements()
                    select e2;

                // Integer division drops an odd last child: 5 children give n = 2, printing
                // children 0–1 and 2–3.
                int n = funcChildren.Count() / 2;
                for (int i = 0; i < n; i++)
                {
                    // Pairs by position only; element names are not checked.
                    Console.Write("\n    {0}", funcChildren.ElementAt(2*i).Value);
                    Console.Write(" {0}", funcChildren.ElementAt(2 * i + 1).Value);
                }
            }

            Console.Write("\n\n");
        }
    }
}
