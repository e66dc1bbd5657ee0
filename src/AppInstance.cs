/// <summary>
/// Lazily creates one shared AppInstance on the first sharedInstance call and returns it
/// afterwards.
/// </summary>
public class AppInstance {
    private static AppInstance instance_;

    // Initialize singleton instance
    public static AppInstance sharedInstance() {
        if (instance_ == null) {
            instance_ = new AppInstance();
        }

        return instance_;
    }
}
