using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Lists the folder macros with their descriptions; OK returns the chosen one as %NAME%.
    /// </summary>
    public partial class AddMacroDialog : Form
    {
        /// <summary>
        /// The external-drive macro %AttachedStor% is listed only when extDriveMacroAllowed is
        /// true, since it has a value only for a task started by an attached storage device.
        /// </summary>
        public AddMacroDialog(bool extDriveMacroAllowed)
        {
            InitializeComponent();

            if (extDriveMacroAllowed)
                AddMacro("AttachedStor", Properties.Resources.s_AttachedStorMacroDesc);
            AddMacro("AdminTools", Properties.Resources.s_AdminToolsMacroDesc);
            AddMacro("AppData", Properties.Resources.s_AppDataMacroDesc);
            AddMacro("Desktop", Properties.Resources.s_DesktopMacroDesc);
            AddMacro("Favorites", Properties.Resources.s_FavoritesMacroDesc);
            AddMacro("MyDocuments", Properties.Resources.s_MyDocumentsMacroDesc);
            AddMacro("MyMusic", Properties.Resources.s_MyMusicMacroDesc);
            AddMacro("MyPictures", Properties.Resources.s_MyPicturesMacroDesc);
            AddMacro("MyVideo", Properties.Resources.s_MyVideoMacroDesc);
            AddMacro("ProgramFiles", Properties.Resources.s_ProgramFilesMacroDesc);
            AddMacro("Programs", Properties.Resources.s_ProgramsMacroDesc);
            AddMacro("QuickLaunch", Properties.Resources.s_QuickLaunchMacroDesc);
            AddMacro("SendTo", Properties.Resources.s_SendToMacroDesc);
            AddMacro("StartMenu", Properties.Resources.s_StartMenuMacroDesc);
            AddMacro("Startup", Properties.Resources.s_StartupMacroDesc);
            AddMacro("SystemFolder", Properties.Resources.s_SystemFolderMacroDesc);
            AddMacro("Templates", Properties.Resources.s_TemplatesMacroDesc);
            AddMacro("WindowsFolder", Properties.Resources.s_WindowsFolderMacroDesc);

            listViewMacros.Items[0].Selected = true;
        }

        /// <summary>
        /// The selected macro as "%NAME%", or "" when none is selected.
        /// </summary>
        public string Macro
        {
            get
            {
                if (listViewMacros.SelectedItems.Count == 0)
                    return "";
                return listViewMacros.SelectedItems[0].Text;
            }
        }

        private void AddMacro(string name, string description)
        {
            ListViewItem item = listViewMacros.Items.Add("%" + name + "%");
            item.SubItems.Add(description);
        }
    }
}
