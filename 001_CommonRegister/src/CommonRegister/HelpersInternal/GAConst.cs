/*
 * An empty class with no members.
 */
namespace CommonRegister.HelpersInternal
{
    class GAConst
    {
    }
}
