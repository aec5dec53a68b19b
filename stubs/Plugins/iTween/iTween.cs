// Stand-in for the iTween animation script (global namespace; not in this source set, no registry serves it).
// The code starts no iTween animation, so stopping them all has nothing to do.
public static class iTween
{
    public static void Stop() { }
}
