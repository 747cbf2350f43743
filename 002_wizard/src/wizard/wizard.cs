using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using buildinfo;
using tools;
using tools.GlobalOptions;
using tools.Activation;
using wizard.Task;
using Balloon;
using TaskScheduler.Common;

namespace wizard
{
    /// <summary>
    /// Bit flags for a folder browse dialog; values are OR'ed into BrowseInfo.flags and must match
    /// the native values.
    /// </summary>
    [Flags]
    public enum BrowseFlags
    {
        ReturnOnlyFSDirs = 0x00000001,
        DontGoBelowDomain = 0x00000002,
        ShowStatusText = 0x00000004,
        ReturnFSancestors = 0x00000008,
        EditBox = 0x00000010,
        Validate = 0x00000020,
        NewDialogStyle = 0x00000040,
        BrowseIncludeURLs = 0x00000080,
        AddUsageHint = 0x00000100,
        NoNewFolderButton = 0x00000200,
        BrowseForComputer = 0x00001000,
        BrowseForPrinter = 0x00002000,
        IncludeFiles = 0x00004000,
        ShowShareable = 0x00008000
    }

    /// <summary>
    /// The host passed to each page, used to change the page list and navigation state.
    /// </summary>
    public interface IWizard
    {
        void InsertPage(IWizardPage page);
        void AppendPage(IWizardPage page);
        void RemovePage(IWizardPage page);

        void EnableNext(bool enable);
        void EnableBack(bool enable);
        void ForceNext();
        void BeginWait();
        void EndWait();
        bool IsEditMode { get; }
        bool IsStandAlone { get; }

        TaskSettings GetTaskSettings();

        String PrevTaskName { get; }

        /// <summary>
        /// Checks page controls against the pages currently in the wizard.
        /// </summary>
        bool HasPages(params Control[] pages);
    }

    public delegate void FolderSelChangedEventHandler(object sender, FolderSelChangedEventArgs e);
    public delegate void IUnknownObtainedEventHandler(object sender, IUnknownObtainedEventArgs args);

    // Represents a page in the wizard.
    public interface IWizardPage
    {
        /// <summary>
        /// Returns the control shown for this page; the wizard is passed so the page can reach
        /// shared settings.
        /// </summary>
        Control GetControl(IWizard wizard);

        void OnActivate(IWizard wizard);

        /// <summary>
        /// OnNext, OnBack and OnCancel return a bool; false keeps the wizard on this page.
        /// </summary>
        bool OnNext();
        bool OnBack();
        bool OnCancel();
        bool OnHelp();

        void OnCleanUp();
        bool OnFinish();
    }

    /// <summary>
    /// Native list view message IDs, sent through SendMessage.
    /// </summary>
    public enum LVM
    {
        LVM_FIRST = 0x1000,
        /// <summary>
        /// Offset from LVM_FIRST as in the native header: 0x1000 + 54 = 0x1036.
        /// </summary>
        LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54),
        LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 55)
    }

    /// <summary>
    /// Extended list view style bits; combine with OR and apply through
    /// LVM_SETEXTENDEDLISTVIEWSTYLE.
    /// </summary>
    public enum LVS_EX
    {
        LVS_EX_GRIDLINES = 0x00000001,
        LVS_EX_SUBITEMIMAGES = 0x00000002,
        LVS_EX_CHECKBOXES = 0x00000004,
        LVS_EX_TRACKSELECT = 0x00000008,
        LVS_EX_HEADERDRAGDROP = 0x00000010,
        LVS_EX_FULLROWSELECT = 0x00000020,        // applies to report mode only
        LVS_EX_ONECLICKACTIVATE = 0x00000040,
        LVS_EX_TWOCLICKACTIVATE = 0x00000080,
        LVS_EX_FLATSB = 0x00000100,
        LVS_EX_REGIONAL = 0x00000200,
        LVS_EX_INFOTIP = 0x00000400,        // listview does InfoTips for you
        LVS_EX_UNDERLINEHOT = 0x00000800,
        LVS_EX_UNDERLINECOLD = 0x00001000,
        LVS_EX_MULTIWORKAREAS = 0x00002000,
        LVS_EX_LABELTIP = 0x00004000,        // listview unfolds partly hidden labels if it does not have infotip text
        LVS_EX_BORDERSELECT = 0x00008000,        // border selection style instead of highlight
        LVS_EX_DOUBLEBUFFER = 0x00010000,
        LVS_EX_HIDELABELS = 0x00020000,
        LVS_EX_SINGLEROW = 0x00040000,
        LVS_EX_SNAPTOGRID = 0x00080000,        // Icons automatically snap to grid.
        LVS_EX_SIMPLESELECT = 0x00100000         // Also changes overlay rendering to top right for icon mode.
    }

    public delegate void ValidateFailedEventHandler(object sender, ValidateFailedEventArgs args);
}
