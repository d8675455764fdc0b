/*  Prob 4 in MT1.
    ===============
    Write a C# class named FileMgr that has two public API functions:
    -  constructor takes a string for the file pattern to search.
    -  getFiles() method -
       - takes two argument path and recursion Boolean flag.
       - returns a list of files with a specified pattern found at path and subdirectories of path,
         if the recursion Boolean flag is set.
    -  single method named Main in a class named Program that exercises the methods defined in the FileMgr class
    
    It should:
    - create one FileMgr object,
    - utilize it to search ../../ (path to parent of parent directory)
    - then display the contents of that returned list

    ========================  
*/
using System;
using System.Collections.Generic;
using System.IO;

namespace MT1Q4
{
    public class FileMgr
    {
        private string patt;    // member variable to save pattern
        private bool recurse;
        /// <summary>
        /// Created once per FileMgr and never cleared, so a second getFiles call returns the
        /// earlier results plus the new ones.
        /// </summary>
        private List<string> files;    // list of files

        public FileMgr(string pattern)
        {
            patt = pattern;
            
            files = new List<string>();
        }

        /// <summary>
        /// Any exception from Directory.GetFiles or GetDirectories, such as a missing path or a
        /// folder that cannot be read, ends the whole search.
        /// </summary>
        public List<string> getFiles(string path, bool recursive)
        {
            // find any files on the path
            string[] locals = Directory.GetFiles(path, patt);

            // add files on the path to the list of files
            foreach (string file in locals)
            {
                // Relative paths such as "../.." are resolved against the current working
                // directory.
                files.Add(Path.GetFullPath(file));
            }

            // break out if no recursion needed
            if (recursive == false) return files;

            // get all subdirectories on path
            string[] dirs = Directory.GetDirectories(path);

            // recurse on the subdirectories
            foreach(string folder in dirs)
            {
                // The nested call adds into the same shared list, so its return value is not
                // needed here.
                getFiles(folder, recursive);  
            }

            return files;
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            FileMgr ff = new FileMgr("*");            // asterisk for wildcard pattern

            // This path is two levels above the working directory, which is not necessarily where
            // the executable is located.
            List<string> found = ff.getFiles("../..", true);    // recursive

            // display all files found in this program
            foreach (string file in found)
            {
                Console.Write("\n  {0}", file);
            }

            Console.Write("\n\n");
        }
    }
}
