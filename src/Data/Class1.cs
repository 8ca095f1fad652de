/*
 * Declares Class1, an empty class with only a parameterless constructor.
 */
namespace Data
{
    public class Class1
    {
        public Class1() { }
    }
}
