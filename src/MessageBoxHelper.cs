/*
 * Holds, for each message-box kind, the resource names of its caption and text plus the buttons to
 * show, and returns them on request. Every getter indexes the one shared static map by the given
 * MessageBoxType, so a type with no entry throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obrotro.DesktopViewer.PrefUI
{
    public static class MessageBoxHelper
    {
        /// <summary>
        /// Entries store resource names through nameof, so renaming or deleting a resource fails at
        /// compile time rather than at lookup.
        /// </summary>
        private static readonly Dictionary<MessageBoxType, MessageInfo> _MessageMap = new Dictionary<MessageBoxType, MessageInfo>
        {
            { MessageBoxType.DeviceAttachFailure, new MessageInfo {
                Type = MessageBoxType.DeviceAttachFailure,
                CaptionResourceName = nameof(Properties.Resources.MBCaption_DeviceAttachFailure),
                TextResourceName = nameof(Properties.Resources.MBText_DeviceAttachFailure),
                Buttons = MessageBoxButtons.YesNo
            } },
            { MessageBoxType.DeviceReleaseFailure, new MessageInfo {
                Type = MessageBoxType.DeviceReleaseFailure,
                CaptionResourceName = nameof(Properties.Resources.MBCaption_DeviceReleaseFailure),
                TextResourceName = nameof(Properties.Resources.MBText_DeviceReleaseFailure),
                Buttons = MessageBoxButtons.OK
            } },
        };

        public static string GetCaption(MessageBoxType type)
        {
            var ResourceName = _MessageMap[type].CaptionResourceName;
            // GetString resolves the name against the current UI culture.
            return Properties.Resources.ResourceManager.GetString(ResourceName);
        }

        public static string GetText(MessageBoxType type, params object[] args)
        {
            var ResourceName = _MessageMap[type].TextResourceName;
            // The resource text is a format string: "{0}" takes args[0]. Fewer args than
            // placeholders throws FormatException.
            return string.Format(Properties.Resources.ResourceManager.GetString(ResourceName), args);
        }

        public static MessageBoxButtons GetButtons(MessageBoxType type)
        {
            return _MessageMap[type].Buttons;
        }
    }

    internal class MessageInfo
    {
        public MessageBoxType Type;
        public string CaptionResourceName;
        public string TextResourceName;
        public MessageBoxButtons Buttons;
    }
}
