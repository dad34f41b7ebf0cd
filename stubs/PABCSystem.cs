// Stand-in for the PascalABC.NET runtime (PABCSystem), which no registry serves: only the text file
// and helper members that this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PABCSystem
{
    public class Text
    {
        internal string name;
        internal Encoding encoding;
        internal FileStream file;

        public void Reset(Encoding e)
        {
            encoding = e;
            file = new FileStream(name, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Reads the file's lines from its start on every call.
        /// </summary>
        public IEnumerable<string> Lines()
        {
            var l = new List<string>();
            file.Position = 0;
            using (var r = new StreamReader(file, encoding, true, 1024, true))
            {
                string s;
                while ((s = r.ReadLine()) != null) l.Add(s);
            }
            return l;
        }

        public void Close()
        {
            file.Close();
        }
    }

    public static class PABCSystem
    {
        public static void TextFileInit(ref Text f)
        {
            f = new Text();
        }

        public static void Assign(Text f, string name)
        {
            f.name = name;
        }
    }
}

namespace PABCSystem_implementation______
{
    public static class PABCSystem_implementation______
    {
        public static int Code(char c)
        {
            return c;
        }

        public static int Round(double x)
        {
            return (int)Math.Round(x, MidpointRounding.AwayFromZero);
        }

        public static void Println(object o)
        {
            Console.WriteLine(o);
        }
    }
}
