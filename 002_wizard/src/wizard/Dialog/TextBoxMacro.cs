using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Gives a text box the usual edit menu plus an "Insert macro..." item.
    /// </summary>
    public static class TextBoxMacro
    {
        /// <summary>
        /// Replaces the text box's context menu. The edit items are enabled on each popup from the
        /// box's state; "Insert macro..." calls insertMacroHandler with the text box as sender.
        /// </summary>
        public static void ReplaceMenuToExtended(TextBox textBox, EventHandler insertMacroHandler)
        {
            ContextMenu menu = new ContextMenu();
            MenuItem itemUndo = menu.MenuItems.Add("&Undo", delegate { textBox.Undo(); });
            menu.MenuItems.Add("-");
            MenuItem itemCut = menu.MenuItems.Add("Cu&t", delegate { textBox.Cut(); });
            MenuItem itemCopy = menu.MenuItems.Add("&Copy", delegate { textBox.Copy(); });
            MenuItem itemPaste = menu.MenuItems.Add("&Paste", delegate { textBox.Paste(); });
            MenuItem itemDelete = menu.MenuItems.Add("&Delete", delegate { textBox.SelectedText = ""; });
            menu.MenuItems.Add("-");
            MenuItem itemSelectAll = menu.MenuItems.Add("Select &All", delegate { textBox.SelectAll(); });
            menu.MenuItems.Add("-");
            MenuItem itemMacro = menu.MenuItems.Add("&Insert macro...",
                delegate { insertMacroHandler(textBox, EventArgs.Empty); });

            menu.Popup += delegate
            {
                bool bSelection = textBox.SelectionLength > 0;
                itemUndo.Enabled = textBox.CanUndo && !textBox.ReadOnly;
                itemCut.Enabled = bSelection && !textBox.ReadOnly;
                itemCopy.Enabled = bSelection;
                itemPaste.Enabled = !textBox.ReadOnly;
                itemDelete.Enabled = bSelection && !textBox.ReadOnly;
                itemSelectAll.Enabled = textBox.TextLength > 0;
                itemMacro.Enabled = textBox.Enabled && !textBox.ReadOnly;
            };
            textBox.ContextMenu = menu;
        }
    }
}
