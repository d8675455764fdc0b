/*
 * Loads a metadata XML file and prints its filename entries, then prints the function children of
 * the first filename.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace MT1Q1b
{
  class Program
  {
    public static void readMetaData(string filename)
    {
      // 读取Qual.xml
      XDocument doc = XDocument.Load(filename);
      // 注意doc隐含的QualOut根元素
      ParseXml.display(
        ParseXml.select(doc, "filename")
        );
      var query =
        from elem in doc.Elements().Elements("filename")
        select elem;
      // ElementAt(0) throws when no filename element exists under the root, whatever the root's
      // name.
      ParseXml.display(
        ParseXml.selectElem(query.ElementAt(0), "function")
        );
    }
    static void Main(string[] args)
    {
      Program.readMetaData("../../Qual.xml");

      Console.Write("\n\n");
    }
  }
}
