using System;

namespace wizard
{
    /// <summary>
    /// Event data of the folder browser's delegates in wizard.cs; they carry nothing more.
    /// </summary>
    public class FolderSelChangedEventArgs : EventArgs
    {
    }

    public class IUnknownObtainedEventArgs : EventArgs
    {
    }

    public class ValidateFailedEventArgs : EventArgs
    {
    }
}
