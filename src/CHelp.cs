/*
 * Picks the compiled help file that matches the current thread's UI culture and opens a topic in
 * it, doing nothing when that file is not on disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace Keysight.Wfe.Common
{
    public class CHelp
    {
        public CHelp()
        {
        }

        /// <summary>
        /// Opens the page FileID inside the help file, with Owner as the parent window; callers
        /// pass paths such as the constants in HelpIDs.
        /// </summary>
        public void ShowHelpFile(Control Owner, String FileID)
        {
            string fullHelpFileName = GetFullHelpFileName();

            // If the file is missing there is no error and no message; the call simply returns.
            if (File.Exists(fullHelpFileName))
            {
                Help.ShowHelp(Owner, fullHelpFileName, HelpNavigator.Topic, FileID);
            }
        }

        private string GetFullHelpFileName()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            string fName= Path.GetFullPath(Application.StartupPath);
            string sLanguage = String.Empty;

            // The culture name must match exactly. Any other culture, such as "en-GB", leaves
            // sLanguage empty, so the file name has no language prefix.
            switch (culture.Name)
            {
                case "en-US":
                    sLanguage = "Eng";
                    break;
                case "fr-FR":
                    sLanguage = "Fre";
                     break;
                case "de-DE":
                    sLanguage = "Deu";
                        break;
                case "ja-JP":
                    sLanguage = "Jap";
                    break;
                case "ko-KR":
                    sLanguage = "Kor";
                    break;
                case "zh-CHS":
                    sLanguage = "Chi";
                    break;
                case "ru-RU":
                    sLanguage = "Rus";
                    break;
                default:
                    break;
            }
            // For en-US this gives <startup folder>\Help\EngDesktopWFEHelp.chm.
            fName = Path.Combine(fName, "Help", sLanguage + "DesktopWFEHelp.chm");

            return fName;
        }
    }
}
