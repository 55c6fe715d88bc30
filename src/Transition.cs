namespace ASM2011_demo
{
    /// <summary>
    /// A part's intro or outro transition. Every part sets both to null and nothing reads a member
    /// of it, so it holds none.
    /// </summary>
    class Transition
    {
    }
}
