/*
 * Wraps WPF controls and a file dialog behind plain getters and setters, each reaching WPF through
 * GraphWPFBase so callers never touch WPF objects directly. The Controls class is the entry point.
 * LeftPanel creates a stack panel docked at the window's left and makes it the active panel. The
 * Slider, IntegerBox and TextBox factories then add a labelled control to that panel, so LeftPanel
 * has to run before them. Menus and the status bar skip the active panel and are docked straight
 * into the main dock panel. Each control reports edits by calling the single Action stored in its
 * ValueChanged or Click field.
 */
using System;
using System.Collections.Generic;
using GraphWPFBase;
using WPFObjects;
using fileManager;
using Controls_implementation______;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using PABCSystem_implementation______;

namespace Controls
{
    /// <summary>
    /// Holds one WPF file dialog. The base constructor leaves dialog null, so a subclass has to
    /// create it before any member here is used.
    /// </summary>
    public class FileDialogWPF
    {
        internal Microsoft.Win32.FileDialog dialog;
        
        public FileDialogWPF()
        {
        	
        }
        
        /// <summary>
        /// ShowDialog returns a nullable bool. Null and false both count as not confirmed, so only
        /// an accepted dialog gives true.
        /// </summary>
        internal bool ShowDialogP()
        {
        	var r = dialog.ShowDialog();
        	
        	return r!=null&&r.Value;
        }
        
        /// <summary>
        /// Shows the dialog modally through GraphWPFBase.InvokeBoolean and returns ShowDialogP's
        /// result.
        /// </summary>
        public bool ShowDialog()
        {
        	return GraphWPFBase.GraphWPFBase.InvokeBoolean(ShowDialogP);
        }
        
        /// <summary>
        /// Gives the path chosen in the last ShowDialog. WPF's FileName is an empty string when
        /// nothing was chosen.
        /// </summary>
        public string FileName()
        {
        	return GraphWPFBase.GraphWPFBase.InvokeString(() => dialog.FileName);
        }
        
        /// <summary>
        /// Filter and InitialDirectory read through InvokeString lambdas but write through the
        /// named delegate types below and Controls.Invoke.
        /// </summary>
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
        	return GraphWPFBase.GraphWPFBase.InvokeString(() => dialog.Filter);
        }
        
        internal void SetFilterP(string value)
        {
        	dialog.Filter = value;
        }
        
        /// <summary>
        /// Controls.Invoke calls the delegate with DynamicInvoke, so the object array must hold
        /// exactly one string to match FilterSetter's signature.
        /// </summary>
        internal void SetFilter(string value)
        {
            FilterSetter d = SetFilterP;
            Controls.Invoke(d, new object[] { value });
        }
        
        internal string GetInitialDirectory()
        {
        	return GraphWPFBase.GraphWPFBase.InvokeString(() => dialog.InitialDirectory);
        }
        
        internal void SetInitialDirectoryP(string value)
        {
        	dialog.InitialDirectory = value;
        }
        
        internal void SetInitialDirectory(string value)
        {
            InitialDirectorySetter d = SetInitialDirectoryP;
            Controls.Invoke(d, new object[] { value });
        }
    }
    
    /// <summary>
    /// Creates its WPF open-file dialog in the constructor, so ShowDialog, FileName and the
    /// properties work as soon as the object exists.
    /// </summary>
    public class OpenFileDialogWPF : FileDialogWPF
    {
        
        internal void CreateP(string initDirectory, string filter)
        {
        	dialog = new Microsoft.Win32.OpenFileDialog();
        	dialog.InitialDirectory = initDirectory;
        	dialog.Filter = filter;
        }
        
        /// <summary>
        /// The empty base constructor runs first, then CreateP builds the dialog. Both defaults
        /// leave the directory and filter empty.
        /// </summary>
        public OpenFileDialogWPF(string initDirectory="", string filter="")
        {
        	DialogCreator d = CreateP;
        	Controls.Invoke(d, new object[] { initDirectory, filter });
        }
    }
    
    /// <summary>
    /// These are the signatures of the setters handed to Controls.Invoke. DynamicInvoke checks the
    /// argument array against them at run time.
    /// </summary>
    public delegate void FilterSetter(string value);
    public delegate void InitialDirectorySetter(string value);
    public delegate void DialogCreator(string initDirectory, string filter);
    
    public class Controls
    {
        /// <summary>
        /// The panel that new controls are added to.
        /// </summary>
        public static Panel _ActivePanel;
        /// <summary>
        /// LeftPanel sets this and AddP reads it, so every control added after a LeftPanel call
        /// gets that margin around its label and field. Before any LeftPanel call it is 0.
        /// </summary>
        internal static double _Margin;
        
        /// <summary>
        /// Runs d with args on the window's thread.
        /// </summary>
        public static void Invoke(Delegate d, object[] args)
        {
        	GraphWPFBase.GraphWPFBase.Invoke(() => { d.DynamicInvoke(args); });
        }
        
        /// <summary>
        /// Docks e into the window before the canvas, which fills what is left.
        /// </summary>
        internal static void AddDocked(UIElement e, Dock side)
        {
        	var d = GraphWPFBase.GraphWPFBase.MainDockPanel;
        	DockPanel.SetDock(e, side);
        	// Inserting at Count - 1 keeps the last child last. DockPanel lays children out in
        	// order, so earlier ones claim full edges. Starting from [canvas], a menu docked top
        	// gives [menu, canvas], and a left panel then gives [menu, panel, canvas], so the
        	// panel starts below the menu. An empty dock panel makes the index -1, and Insert
        	// throws.
        	d.Children.Insert(d.Children.Count - 1, e);
        }
        
        public static OpenFileDialogWPF OpenFileDialog(string initDirectory, string filter)
        {
        	return new OpenFileDialogWPF(initDirectory, filter);
        }
        
        public static void LeftPanel(double width, Color color, double margin)
        {
        	// Each call adds another docked panel and sends all later controls to it, replacing
        	// the previous active panel and margin.
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		var p = new StackPanel { Width = width, Background = new SolidColorBrush(color) };
        		AddDocked(p, Dock.Left);
        		new PanelContext(p).ActivatePanel();
        		_Margin = margin;
        	});
        }
        
        /// <summary>
        /// Each factory only constructs the wrapper; the constructors add the control to the window
        /// themselves.
        /// </summary>
        public static SliderWPF Slider(string text, double min, double max, double value, double step)
        {
        	return new SliderWPF(text, min, max, value, step);
        }
        
        public static IntegerBoxWPF IntegerBox(string text, int min, int max)
        {
        	return new IntegerBoxWPF(text, min, max);
        }
        
        public static TextBoxWPF TextBox(string text)
        {
        	return new TextBoxWPF(text);
        }
        
        public static StatusBarWPF StatusBar(double height, double width)
        {
        	return new StatusBarWPF(height, width);
        }
        
        public static MenuWPF Menu()
        {
        	return new MenuWPF();
        }
    }
    
    /// <summary>
    /// A control with its label, in the active panel; ValueChanged is called when its value changes.
    /// </summary>
    public class CommonControlWPF
    {
        /// <summary>
        /// For labelled controls this is the wrapping stack panel; for the status bar it is the bar
        /// itself. FontSize acts on it.
        /// </summary>
        internal FrameworkElement element;
        /// <summary>
        /// A single delegate, so assigning replaces any earlier handler. It is null until set, and
        /// Changed checks that before calling.
        /// </summary>
        public Action ValueChanged;
        
        internal void AddP(string text, FrameworkElement c)
        {
        	// The label and the control sit in their own stack panel, so the margin is applied
        	// once to the pair.
        	var p = new StackPanel { Margin = new Thickness(Controls._Margin) };
        	p.Children.Add(new TextBlock { Text = text, Foreground = Brushes.White });
        	p.Children.Add(c);
        	element = p;
        	// Throws a NullReferenceException if LeftPanel has not yet set an active panel.
        	Controls._ActivePanel.Children.Add(p);
        }
        
        internal void Changed()
        {
        	if (ValueChanged != null) ValueChanged();
        }
        
        /// <summary>
        /// TextElement.FontSize is inherited down the element tree, so setting it on element
        /// resizes the label and the control together unless either sets its own size.
        /// </summary>
        public double FontSize
        {
            get
            {
            	return GraphWPFBase.GraphWPFBase.Invoke(() => TextElement.GetFontSize(element));
            }
            set
            {
            	GraphWPFBase.GraphWPFBase.Invoke(() => TextElement.SetFontSize(element, value));
            }
        }
    }
    
    public class SliderWPF : CommonControlWPF
    {
        internal Slider slider;
        
        public SliderWPF(string text, double min, double max, double value, double step)
        {
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		// SmallChange and LargeChange both use step, so arrow keys and page clicks move by
        		// the same amount.
        		slider = new Slider { Minimum = min, Maximum = max, Value = value, SmallChange = step, LargeChange = step };
        		// The slider raises ValueChanged for changes made from code as well as drags, so
        		// setting Value also calls ValueChanged.
        		slider.ValueChanged += (s, e) => Changed();
        		AddP(text, slider);
        	});
        }
        
        public double Value
        {
            get
            {
            	return GraphWPFBase.GraphWPFBase.Invoke(() => slider.Value);
            }
            set
            {
            	// WPF coerces the value into Minimum..Maximum, so on a 0..255 slider setting 300
            	// gives 255.
            	GraphWPFBase.GraphWPFBase.Invoke(() => slider.Value = value);
            }
        }
    }
    
    /// <summary>
    /// Takes only whole numbers within min..max; other text leaves Value as it was.
    /// </summary>
    public class IntegerBoxWPF : CommonControlWPF
    {
        internal TextBox box;
        /// <summary>
        /// v is the last accepted number. It starts at min, matching the initial text.
        /// </summary>
        internal int min, max, v;
        
        public IntegerBoxWPF(string text, int min, int max)
        {
        	this.min = min;
        	this.max = max;
        	v = min;
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		box = new TextBox { Text = min.ToString() };
        		box.TextChanged += (s, e) => {
        			int n;
        			// Accepts text only if it parses, lies in range and differs from v. With
        			// 0..360 and v = 90, "400" or "abc" stay in the box but v stays 90 and
        			// ValueChanged is not called, while "45" sets v and calls it.
        			if (int.TryParse(box.Text, out n) && n >= this.min && n <= this.max && n != v)
        			{
        				v = n;
        				Changed();
        			}
        		};
        		AddP(text, box);
        	});
        }
        
        public int Value
        {
            get
            {
            	// Reads the cached number directly, without going through GraphWPFBase.
            	return v;
            }
            set
            {
            	// Clamps first, so with 0..800, -5 becomes 0. The setter writes only the text; v
            	// and ValueChanged follow through the TextChanged handler. A clamped value equal
            	// to v changes nothing.
            	var n = Math.Max(min, Math.Min(max, value));
            	if (n != v) GraphWPFBase.GraphWPFBase.Invoke(() => box.Text = n.ToString());
            }
        }
    }
    
    public class TextBoxWPF : CommonControlWPF
    {
        internal TextBox box;
        
        public TextBoxWPF(string text)
        {
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		box = new TextBox();
        		// TextChanged fires when Text is set from code too, so the Text setter also calls
        		// ValueChanged when the text differs.
        		box.TextChanged += (s, e) => Changed();
        		AddP(text, box);
        	});
        }
        
        public string Text
        {
            get
            {
            	return GraphWPFBase.GraphWPFBase.InvokeString(() => box.Text);
            }
            set
            {
            	GraphWPFBase.GraphWPFBase.Invoke(() => box.Text = value);
            }
        }
    }
    
    /// <summary>
    /// Docked at the bottom of the window, with one text item; a width of 0 gives the item the whole bar.
    /// </summary>
    public class StatusBarWPF : CommonControlWPF
    {
        internal TextBlock item;
        
        public StatusBarWPF(double height, double width)
        {
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		item = new TextBlock();
        		var i = new StatusBarItem { Content = item };
        		if (width > 0) i.Width = width;
        		var b = new StatusBar { Height = height };
        		b.Items.Add(i);
        		// Storing the bar as element lets FontSize apply to the status text.
        		element = b;
        		// Docked rather than added to the active panel, so it does not depend on
        		// LeftPanel.
        		Controls.AddDocked(b, Dock.Bottom);
        	});
        }
        
        public string Text
        {
            get
            {
            	return GraphWPFBase.GraphWPFBase.InvokeString(() => item.Text);
            }
            set
            {
            	GraphWPFBase.GraphWPFBase.Invoke(() => item.Text = value);
            }
        }
    }
    
    /// <summary>
    /// A menu or a menu item: its items are added by name and found by position.
    /// </summary>
    public class MenuItemsWPF
    {
        internal ItemsControl items;
        /// <summary>
        /// Kept in the order names were added. AddRange appends, so positions continue across
        /// calls: after three names and then two more, the later ones are at 3 and 4.
        /// </summary>
        internal List<MenuItemWPF> list = new List<MenuItemWPF>();
        
        public void AddRange(string[] names)
        {
        	foreach (var n in names) list.Add(new MenuItemWPF(items, n));
        }
        
        public MenuItemWPF this[int i]
        {
            get
            {
            	// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the list.
            	return list[i];
            }
        }
    }
    
    /// <summary>
    /// Docked at the top of the window.
    /// </summary>
    public class MenuWPF : MenuItemsWPF
    {
        public MenuWPF()
        {
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		items = new Menu();
        		Controls.AddDocked(items, Dock.Top);
        	});
        }
        
        public double Height
        {
            get
            {
            	return GraphWPFBase.GraphWPFBase.Invoke(() => {
            		// Before a layout pass ActualHeight is 0. UpdateLayout measures and arranges
            		// now, so the height reflects the menu's items.
            		items.UpdateLayout();
            		return items.ActualHeight;
            	});
            }
        }
    }
    
    /// <summary>
    /// Click is called when the item is clicked.
    /// </summary>
    public class MenuItemWPF : MenuItemsWPF
    {
        /// <summary>
        /// Read at click time, so it can be assigned after the item is created.
        /// </summary>
        public Action Click;
        
        internal MenuItemWPF(ItemsControl parent, string name)
        {
        	GraphWPFBase.GraphWPFBase.Invoke(() => {
        		// items is typed ItemsControl, so the new MenuItem is cast back to hook its Click
        		// event.
        		items = new MenuItem { Header = name };
        		((MenuItem)items).Click += (s, e) => { if (Click != null) Click(); };
        		// Items join their parent in creation order, matching their positions in the
        		// parent's list.
        		parent.Items.Add(items);
        	});
        }
    }
}

namespace Controls_implementation______
{
	/// <summary>
	/// An exception type with the usual four constructors, each passing its arguments to
	/// ApplicationException.
	/// </summary>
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
	
	/// <summary>
	/// Pairs a panel with a way to make it the target of new controls. The parameterless
	/// constructor leaves Panel null.
	/// </summary>
	public class PanelContext
	{
		public Panel Panel;
		
		public PanelContext(Panel _p)
		{
			Panel = _p;
		}
		
		public void ActivatePanel()
		{
			// Replaces the static active panel, so controls created afterwards go here whatever
			// panel was active before.
			Controls.Controls._ActivePanel = Panel;
		}
		
		protected internal PanelContext()
		{
			
		}
	}
}
