namespace CALTENIA.Common
{
    /// <summary>
    /// Form actions and the caption every form's message boxes use; -1 stands for "no action".
    /// </summary>
    public class Constants
    {
        public const int ACTION_NEW = 1;
        public const int ACTION_EDIT = 2;
        public const int ACTION_DELETE = 3;
        public const int ACTION_VIEW = 4;

        public const string MessageBoxCaption = "CALTENIA";
    }
}
