/*
 * Holds parser types and lists the last dot-separated segment of each name, followed by ", ". For
 * example, a list with NetworkLib.ModBusParser prints "ModBusParser, ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NetworkLib
{
    public class ParserTypeCollection
    {
        public List<Type> List = new List<Type>();

        public ParserTypeCollection()
        {

        }
        public override string ToString()
        {

            StringBuilder sb = new StringBuilder();
            for(int k=0; k<List.Count; k++)
            {
                string[] classname = List[k].ToString().Split('.');
                sb.Append(classname[classname.Length - 1]);
                sb.Append(", ");
            }
            return sb.ToString();
        }
    }
}
