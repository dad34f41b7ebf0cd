using System;
using GraphWPFBase;
using WPFObjects;
using fileManager;
using Controls_implementation______;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using PABCSystem_implementation______;

namespace Controls
{
    /// <summary>
    /// Every read and write of dialog goes through the GraphWPFBase or Controls invoke helpers
    /// instead of touching it directly, and new members should do the same.
    /// </summary>
    public class FileDialogWPF
    {
        /// <summary>
        /// Left null by this class; OpenFileDialogWPF assigns it in CreateP, so the members here
        /// rely on a subclass having run first.
        /// </summary>
        internal Microsoft.Win32.FileDialog dialog;
        
        public FileDialogWPF()
        {
        	
        }
        
        internal bool ShowDialogP()
        {
        	var t = true;
        	var r = dialog.ShowDialog();
        	
        	// ShowDialog returns a nullable bool; only an explicit true counts as success, while
        	// false and null both give false.
        	return r!=null&&t&&r.Value;
        }
        
        public bool ShowDialog()
        {
        	return GraphWPFBase.GraphWPFBase.InvokeBoolean(ShowDialogP);
        }
        
        public string FileName()
        {
        	string s = "";
        	s = GraphWPFBase.GraphWPFBase.InvokeString(() => {
        		string t = "";
        		t = dialog.FileName;
        		return t;
        	});
        	return s;
        }
        
        public string Filter
        {
            get
            {
            	return GetFilter();
            }
            set
            {
            	SetFilter(value);
            }  
        }
        
        public string InitialDirectory
        {
            get
            {
            	return GetInitialDirectory();
            }
            set
            {
            	SetInitialDirectory(value);
            }  
        }
        
        internal string GetFilter()
        {
        	string s = "";
        	s = GraphWPFBase.GraphWPFBase.InvokeString(() => {
        		string t = "";
        		t = dialog.Filter;
        		return t;
        	});
        	return s;
        }
        
        internal void SetFilterP(string value)
        {
        	dialog.Filter = value;
        }
        
        internal void SetFilter(string value)
        {
            fl d = SetFilterP;
            // The value is passed boxed in an object array, so it must match SetFilterP's single
            // string parameter.
            Controls.Invoke(d, new object[] { value });
        }
        
        internal string GetInitialDirectory()
        {
        	string s = "";
        	s = GraphWPFBase.GraphWPFBase.InvokeString(() => {
        		string t = "";
        		t = dialog.InitialDirectory;
        		return t;
        	});
        	return s;
        }
        
        internal void SetInitialDirectoryP(string value)
        {
        	dialog.InitialDirectory = value;
        }
        
        internal void SetInitialDirectory(string value)
        {
            fm d = SetInitialDirectoryP;
            Controls.Invoke(d, new object[] { value });
        }
    }
    
    public class OpenFileDialogWPF : FileDialogWPF
    {
        
        internal void CreateP(string initDirectory, string filter)
        {
        	dialog = new Microsoft.Win32.OpenFileDialog();
        	dialog.InitialDirectory = initDirectory;
        	dialog.Filter = filter;
        }
        
        public OpenFileDialogWPF(string initDirectory="", string filter="")
        {
        	fn d = CreateP;
        	// Array order must match CreateP's parameters: initial directory first, then filter.
        	Controls.Invoke(d, new object[] { initDirectory, filter });
        }
    }
}

namespace Controls_implementation______
{
	public class ControlsCannotBeRunWithoutGraphModules : ApplicationException
	{
		
		public ControlsCannotBeRunWithoutGraphModules(string message): base(message)
		{
			
		}
		
		public ControlsCannotBeRunWithoutGraphModules()
		{
			
		}
		
		public ControlsCannotBeRunWithoutGraphModules(string message, Exception innerException): base(message, innerException)
		{
			
		}
		
		protected internal ControlsCannotBeRunWithoutGraphModules(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
			
		}
	}
	
	public class PanelContext
	{
		public Panel Panel;
		
		public PanelContext(Panel _p)
		{
			Panel = _p;
		}
		
		public void ActivatePanel()
		{
			Controls.Controls._ActivePanel = Panel;
		}
		
		/// <summary>
		/// Leaves Panel null, so ActivatePanel on such an instance clears the active panel.
		/// </summary>
		protected internal PanelContext()
		{
			
		}
	}
}
