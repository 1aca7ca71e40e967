/*
 * Declares an empty static method Main1 that takes command-line arguments.
 */
using IDComponent.Utility;

namespace BrimeRel
{
    class Program
    {
        static void Main1(string[] args)
        {
        }
    }
}
