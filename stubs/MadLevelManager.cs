// Stand-in for the Mad Level Manager asset, which is not available here: only the arguments string
// that the loaded level was given, which the host sets when it loads a level.
namespace MadLevelManager {
    public static class MadLevel {
        public static string arguments = "";
    }
}
