// Stand-in for the game's native plugin helper: there is no native layer here, so it is never available.
public static class NativeUtil
{
    public static bool isAvaiable;
}
