/*
 * Declares an attribute whose constructor takes one string and keeps nothing.
 */
using System;

namespace DJNews
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(String str)
        { }
    }
}
