namespace tools.WindowHelper
{
	using System;
	using System.Runtime.InteropServices;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Imaging;

	/// <summary>
	/// Wraps a top-level window handle with its title and process name.
	/// </summary>
	public class Window 
	{
		#region external functions definitions
		// For external function ShowWindow flags
		private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

		// For external function SendMessage msg 127 (Get Icon)
		private const int WM_GETICON = 0x7F;

		[DllImport("user32.dll", SetLastError=false)]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
		
		[DllImport("user32.dll", SetLastError=false)]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		
		[DllImport("user32.dll", SetLastError=false)]
		private static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError=false)]
		private static extern bool IsZoomed(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError=false)]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", SetLastError=false)]
		private static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

		[DllImport("user32.dll", SetLastError=false)]
		private static extern IntPtr AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, int fAttach);

		[DllImport("user32.dll", SetLastError=false)]
		private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);
		#endregion external functions definitions
		#region public properties
		public IntPtr hWnd
		{
			get
			{
				return m_hWnd;
			}
		}

		public string Title
		{
			get
			{
				return m_Title;
			}
		}

		public string Process
		{
			get
			{
				return m_Process;
			}
		}

		public Process WindowProcess
		{
			get
			{
				return m_WindowProcess;
			}
		}

		// Get or set the status of the visible or hidden windows.
		public bool Visible
		{
			get
			{
				return m_Visible;
			}
			set
			{
				// If m_Visible is false and the caller expects to make it visible
				if (value)
				{
					// Restores the maximized state recorded when the window was last hidden.
					if(m_WasMax)
					{
						if(ShowWindowAsync(m_hWnd, SW_SHOWMAXIMIZED))
							m_Visible = true;
					}
					else
					{
						if(ShowWindowAsync(m_hWnd, SW_SHOWNORMAL))
							m_Visible = true;
					}
				}
				// Else if it was visible and the caller expects to hide it...
				if(!value)
				{
					// Records the zoom state before hiding, so that showing the window again can
					// maximize it. m_Visible changes only when ShowWindowAsync reports success.
					m_WasMax = IsZoomed(m_hWnd);
					if (ShowWindowAsync(m_hWnd, SW_HIDE))
						m_Visible = false;
				}
			}
		}

		public Icon Icon
		{
			get
			{
				// WM_GETICON with 0 asks for the small icon, and 1 asks for the big icon. Returns
				// null when the window has neither.
				IntPtr hIcon = (IntPtr)SendMessage(m_hWnd, WM_GETICON, 0, new IntPtr(0));
				if( hIcon.Equals(new IntPtr(0) ))
				{
					hIcon = (IntPtr)SendMessage(m_hWnd, WM_GETICON, 1, new IntPtr(0));
					if( hIcon.Equals(new IntPtr(0) ))
						return null;
				}
				return Icon.FromHandle(hIcon);
			}
		}
		#endregion public properties

		#region private fields
		private IntPtr m_hWnd;
		private string m_Title;
		private string m_Process;
		private bool m_WasMax;
		private Process m_WindowProcess;
		/// <summary>
		/// Assumes a wrapped window starts out visible.
		/// </summary>
		private bool m_Visible = true;
		#endregion private fields
		#region constructors
		public Window(string Title, IntPtr hWnd, string Process, Process windowProcess)
		{
			m_Title = Title;
			m_hWnd = hWnd;
			m_Process = Process;
			m_WindowProcess = windowProcess;
		}
		#endregion constructors
		#region overridden functions from object
		public override string ToString()
		{
			// Untitled windows are shown by their process name.
			if( m_Title.Length > 0)
				return m_Title;
			else
				return m_Process;
		}

		/// <summary>
		/// Equality is by title and process only. Two different handles with the same title and
		/// process compare equal, and GetHashCode uses the same two fields.
		/// </summary>
		public override bool Equals(object obj)
		{
			if( base.Equals(obj))
				return true;
			if( obj != null && obj.GetType() == typeof(Window))
			{
				Window RefWindow = (Window)obj;
				return Title == RefWindow.Title
					&& Process == RefWindow.Process;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			return this.Title.GetHashCode() ^ this.Process.GetHashCode();
		}
		#endregion overridden functions from object
		#region public functions
		// Bring the window to the foreground - even if TaskWiz is in the background.
		public void Activate()
		{
			// GetWindowThreadProcessId returns thread IDs here. Attaching the foreground thread's
			// input to the target thread lets SetForegroundWindow work from a background process,
			// and the threads are detached right after. A minimized window is then restored, while
			// SW_SHOWNORMAL also returns a maximized window to normal size.
			if (hWnd == GetForegroundWindow())
				return;

			// Get the foreground window
			IntPtr ForegroundThreadId = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);

			// Get the task's window
			IntPtr WindowThreadId = GetWindowThreadProcessId(m_hWnd, IntPtr.Zero);

			// If the task's window is not the foreground window, manually attach them together.
			if (ForegroundThreadId != WindowThreadId)
			{
				// Attach the foreground window with ours
				AttachThreadInput(ForegroundThreadId, WindowThreadId, 1);

				// Set the foreground window
				SetForegroundWindow(m_hWnd);

				// Detach the window
				AttachThreadInput(ForegroundThreadId, WindowThreadId, 0);
			}
			else
			{ // Simply set the foreground window
				SetForegroundWindow(m_hWnd);
			}

			///////////////////////////////////////////
			// Restore the window if it was minimized.
			///////////////////////////////////////////

			if (IsIconic(m_hWnd))
				// Restore the minimized window
				ShowWindowAsync(m_hWnd, SW_RESTORE);
			else
				ShowWindowAsync(m_hWnd, SW_SHOWNORMAL);

		}

		#endregion
	}
}
