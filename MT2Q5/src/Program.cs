/*
 * Builds a small LINQ to XML tree, a QualOut root holding one file element with two function
 * entries, and writes it to the console as indented XML.
 */
using System;
using System.Xml.Linq;

namespace MT2Q5
{
    class Program
    {
        public static XElement createFunctionElement(string name, int cc, int size)
        {
            XElement newName_Elm = new XElement("name", name);
            XElement newCC_Elm = new XElement("cc", cc.ToString());
            XElement newSize_Elm = new XElement("size", size.ToString());

            XElement newFunc_Elm = new XElement("function");
            // Add appends, so the children appear in the order name, cc, size.
            newFunc_Elm.Add(newName_Elm);
            newFunc_Elm.Add(newCC_Elm);
            newFunc_Elm.Add(newSize_Elm);
            return newFunc_Elm;
        }

        public static XElement createFileElement(string name)
        {
            XElement newName_Elm = new XElement("name", name);
            XElement newFile_Elm = new XElement("file");
            newFile_Elm.Add(newName_Elm);
            return newFile_Elm;
        }

        static void Main(string[] args)
        {
            XElement qualOut_elm = new XElement("QualOut");
            XElement file1_elm = createFileElement("file1.cs");
            // For example, this yields
            // <function><name>fun1</name><cc>8</cc><size>23</size></function>.
            XElement func1_elm = createFunctionElement("fun1", 8, 23);
            XElement func2_elm = createFunctionElement("fun2", 5, 42);
            // Functions are added to the file after its name child, so they follow it.
            file1_elm.Add(func1_elm);
            file1_elm.Add(func2_elm);
            qualOut_elm.Add(file1_elm);

            XDocument docO = new XDocument();
            docO.Add(qualOut_elm);
            // ToString gives an indented layout.
            Console.Write("\n{0}", docO.ToString());
            Console.Write("\n\n");
        }
    }
}
