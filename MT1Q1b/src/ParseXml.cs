/*
 * Query helpers pull named child elements out of a loaded XML document and print them; each query
 * is materialized into a list, and display prints every element's name and text.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;

namespace MT1Q1b
{
  public class ParseXml
  {
    // Select 
    public static List<XElement> select(XDocument doc, String name)
    {

      // The result is empty unless the root element is named QualOut, because doc.Elements only
      // yields the root.
      var query =
        from elem in doc.Elements("QualOut").Elements(name)
        select elem;
      return query.ToList();
    }
    // Select Element
    public static List<XElement> selectElem(XElement srcElem, String name)
    {
      var query =
        from elem in srcElem.Elements(name)
        select elem;
      return query.ToList();
    }
    // display any element
    public static void display(IEnumerable<XElement> query)
    {
      foreach (XElement elem in query)
        Console.Write("\n  {0} {1}", elem.Name, elem.Value);
    }
  }
}
