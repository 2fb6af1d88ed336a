using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using GfiLogging;
using reporterCRMI;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Dialog that generates the comparison reports data.
	/// </summary>
	public class CompareWorkDialog : System.Windows.Forms.Form
	{
		private const int progressAdvTimeConst = 100;
		private const int progressSpeedUpConst = 1;

		private System.Windows.Forms.Label lblCompare;
		private System.Windows.Forms.ProgressBar progressOverall;
		/// <summary>
		/// Each row holds session1, session2 and scanReferenceId, in that order. It needs at least
		/// compareCount rows.
		/// </summary>
		private int[,] compareArgs;
		private int compareCount = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Reporter.CustomReports.CompareWorkDialog">CompareWorkDialog</see> class.
        /// </summary>
		public CompareWorkDialog()
		{
			InitializeComponent();
            lblCompare.Text = ResxManager.GetInstance.GetString("CompareWorkDialog_LblCompare");
            this.Text = ResxManager.GetInstance.GetString("CompareWorkDialog_Title");
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.lblCompare = new System.Windows.Forms.Label();
            this.progressOverall = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblCompare
            // 
            this.lblCompare.Location = new System.Drawing.Point(12, 8);
            this.lblCompare.Name = "lblCompare";
            this.lblCompare.Size = new System.Drawing.Size(372, 23);
            this.lblCompare.TabIndex = 1;
            this.lblCompare.Text = "Please wait while Comparison Process finishes ...";
            // 
            // progressOverall
            // 
            this.progressOverall.Location = new System.Drawing.Point(8, 31);
            this.progressOverall.Name = "progressOverall";
            this.progressOverall.Size = new System.Drawing.Size(376, 17);
            this.progressOverall.Step = 5;
            this.progressOverall.TabIndex = 2;
            this.progressOverall.Value = 10;
            // 
            // CompareWorkDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(394, 55);
            this.ControlBox = false;
            this.Controls.Add(this.progressOverall);
            this.Controls.Add(this.lblCompare);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompareWorkDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Comparison Reports Data Generation";
            this.Load += new System.EventHandler(this.CompareWorkDialog_Load);
            this.ResumeLayout(false);

        }

        public int[,] CompareArgs
        {
            get
            {
                return compareArgs;
            }
            set 
            {
                compareArgs = value;
            }
        }

        public int CompareCount
        {
            get
            {
                return compareCount;
            }
            set
            {
                compareCount = value;
            }
        }

        public bool NoDialog
        {
            get
            {
                return noDialog;
            }
            set
            {
                noDialog = value;
            }
        }

		#region Private variables

		private int progressAdvancingTime = progressAdvTimeConst;
		private object progressLock = new object();
		private bool noDialog = false;
		private Thread progressThread = null;
		private Thread jobThread = null;
		private int jobIndex = -1;
		private void CompareWorkDialog_Load(object sender, System.EventArgs e)
		{
			lblCompare.Invalidate();
			// Load only starts the progress thread, so the form stays responsive while jobs run.
			StartComparisons();
		}
		#endregion
		#region Public functions

        /// <summary>
        /// Start the comparison.
        /// </summary>
		public void StartComparisons()
		{
			// show the compare job progress thread
			progressThread = new Thread(new ThreadStart(CompareProgress));
			progressThread.Start();
		}

		/// <summary>
		/// Start the scheduled comparisons
		/// </summary>
		public void StartComparisonsScheduled()
		{
			// Scheduled runs execute every job on the calling thread, in row order, without the
			// progress thread or the bar.
			jobIndex = 0;
			while(jobIndex< compareCount)
			{
				GFILog.LogEntry(GFILogType.GFIDebugInfo, "Calling the comparison "+jobIndex+" of "+(compareCount-1).ToString());
				CompareJob();
				jobIndex++;
			}
		}

		/// <summary>
		/// Get the dialog handle
		/// </summary>
		/// <returns>The handle of the dialog</returns>
		public System.Windows.Forms.IWin32Window GetDlgHandle()
		{
			return this;
		}

		#endregion
		#region Private functions

        /// <summary>
        /// Progress the comparison.
        /// </summary>
		public void CompareProgress()
		{
			jobIndex = -1;
			for(int i = 0;i<progressAdvTimeConst;i++)
			{
				Thread.Sleep(progressAdvancingTime);
				// The tick delay grows by 10% each tick (100, 110, 121 ms...), so the bar slows
				// while a job is still running. The lock keeps a finished job's speed-up.
				lock(progressLock)
				{
					progressAdvancingTime = (int)(progressAdvancingTime*1.1);
				}
				// When NoDialog is set, the bar is left untouched while the jobs still run. The
				// dialog's own thread moves it.
				if(noDialog == false)
				{
					this.Invoke(new MethodInvoker(delegate { progressOverall.Value = i; }));
				}

				// A new job starts every progressAdvTimeConst/compareCount ticks. With
				// compareCount 3 that is every 33 ticks, so at i = 0, 33, 66 and 99, and the index
				// guard stops it after the third job. With more than progressAdvTimeConst rows one
				// starts every tick, so only the first progressAdvTimeConst rows run.
				if((i%Math.Max(1, progressAdvTimeConst/Math.Max(1, compareCount)))== 0 || i==0)
				{
					if(jobThread != null)
					{
						// The previous job is always joined before the next one starts, so only
						// one comparison runs at a time.
						jobThread.Join();
					}

					if(jobIndex < compareCount -1)
					{
						jobThread = new Thread(new ThreadStart(CompareJob));
						// jobIndex is incremented before Start so the new thread reads its own row
						// of compareArgs. It starts at -1, so the first job uses row 0.
						jobIndex++;
						// Each new job restarts the tick delay at 100 ms.
						progressAdvancingTime = progressAdvTimeConst;
						jobThread.Start();
					}
					else
					{
						// No job is left to start, so the bar runs quickly to its end.
						progressAdvancingTime = progressSpeedUpConst;
					}
				}
			}
			// Waits for the last job before closing, so the dialog never closes while a comparison
			// is writing to the database. The dialog's own thread closes it.
			if(jobThread != null)
			{
				jobThread.Join();
			}
			this.Invoke(new MethodInvoker(this.Close));
		}

        /// <summary>
        /// Execute comparison scan.
        /// </summary>
		private void CompareJob()
		{
			GFILog.LogEntry(GFILogType.GFIDebugInfo, "Calling compare from Dll by using :"+compareArgs[jobIndex,0]+" "+compareArgs[jobIndex,1]+" "+compareArgs[jobIndex,2]);
			PopulateCompareTables(compareArgs[jobIndex,0], compareArgs[jobIndex,1], compareArgs[jobIndex,2]);
			// Once a job finishes, the delay drops to 1 ms, so the bar runs quickly on to the
			// point where the next job starts.
			lock(progressLock)
			{
				progressAdvancingTime = progressSpeedUpConst;
			}
		}

        /// <summary>
        /// Populate comparison tables.
        /// </summary>
        /// <param name="session1">The session to compare.</param>
        /// <param name="session2">The session to compare with.</param>
        /// <param name="scanReferenceId">The scan to compare.</param>
        private void PopulateCompareTables(int session1, int session2, int scanReferenceId)
		{
			GFILog.LogEntry(GFILogType.GFIDebugInfo, "Comparing the following sessions {0} and {1} having scanReferenceId={2}", session1.ToString(), session2.ToString(), scanReferenceId.ToString());
			PluginConfig myConf= new PluginConfig("mainPluginLNSS9Id");
			string dllPath = myConf.PluginFolder+@"\compareOp.Dll";
			GFILog.LogEntry(GFILogType.GFIDebugInfo, "DllPath: {0}", dllPath);
			string methodName = "CompareScans";
			AssemblyName assemblyName = new AssemblyName();
			assemblyName.Name = "tempDll";
			// The P/Invoke method is built at runtime because the DLL path comes from the plugin
			// folder configuration, so it cannot be fixed in a DllImport attribute.
			AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly( assemblyName, AssemblyBuilderAccess.Run);
			ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule("tempModule");
			// The native signature is three Int32 values followed by five Byte values, and it
			// returns Int32. This must match the exported function exactly.
			Type[] paramTypes = new Type[8];
			paramTypes[0] = typeof(System.Int32);
			paramTypes[1] = typeof(System.Int32);
			paramTypes[2] = typeof(System.Int32);
			paramTypes[3] = typeof(System.Byte);
			paramTypes[4] = typeof(System.Byte);
			paramTypes[5] = typeof(System.Byte);
			paramTypes[6] = typeof(System.Byte);
			paramTypes[7] = typeof(System.Byte);
			Type objType = typeof(System.Int32);
			MethodBuilder methodBuilder = moduleBuilder.DefinePInvokeMethod(methodName, dllPath, MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.PinvokeImpl, CallingConventions.Standard, objType, paramTypes, CallingConvention.Winapi, CharSet.Ansi);
			GFILog.LogEntry(GFILogType.GFIDebugInfo, "PInvoke constructed");
			methodBuilder.SetImplementationFlags(MethodImplAttributes.PreserveSig);
			moduleBuilder.CreateGlobalFunctions();
			System.Reflection.MethodInfo mi = moduleBuilder.GetMethod(methodName);
			GFILog.LogEntry(GFILogType.GFIDebugInfo, "Method {0} called", methodName);
			// The five byte arguments are always passed as 1, 1, 1, 1, 0.
			object[] arguments =  new object[8 ] {session1,session2,scanReferenceId,(System.Byte)1,(System.Byte)1,(System.Byte)1,(System.Byte)1,(System.Byte)0}; 
			try
			{
				// The native return value is discarded.
				mi.Invoke(null, arguments );
			}
			catch(System.Exception e)
			{
				// Exceptions are logged and not rethrown, so one failed comparison does not stop
				// the remaining ones.
				GFILog.LogEntry(GFILogType.GFIErrorMessage, "Comparison information could not be generated in the Database : {0}", e.Message);
			}
		}
		#endregion
	}
}
