/*
 * Holds one window's settings as plain public fields, filled once through the constructor.
 */
namespace Dortario.Framework
{
    public class UIAttributeData
    {
        public int Id;
        public string windowName;
        public string resPath;
        public bool isMultiple;
        public int maxWindowCount;
        public int group;
        public bool isFullScreenWindow;
        public int uiShowCloseAnimType;
        public bool enableBackKey;
        public int autoReleaseSecs;
        public bool closeByClick;

        /// <summary>
        /// Each parameter maps, in order, onto the field of the same position. Several neighbouring
        /// parameters share a type, such as the three leading ints, so swapped positional arguments
        /// still compile but land in the wrong fields.
        /// </summary>
        public UIAttributeData
        (
            int id,
            string name,
            string path,
            bool multiple,
            int maxCount,
            int groupType,
            bool fullScreen,
            int animType,
            bool enableBack,
            int releaseSec,
            bool closeClick
        )
        {
            Id = id;
            windowName = name;
            resPath = path;
            isMultiple = multiple;
            maxWindowCount = maxCount;
            group = groupType;
            isFullScreenWindow = fullScreen;
            uiShowCloseAnimType = animType;
            enableBackKey = enableBack;
            autoReleaseSecs = releaseSec;
            closeByClick = closeClick;
        }
    }
}
