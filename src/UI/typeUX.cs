/*
 * Builds the editor's window: a top menu for opening projects, adding shapes and choosing an edit
 * state; a left panel of colour, position, size, angle and text fields; and a status bar. Panel
 * and menu handlers write into the shared editor state in @base.@base, which holds the current
 * object, the open project p, listobj and state. updateUI copies the current object back into the
 * panel after mouse moves and key presses. The md flag separates the two directions: most handlers
 * write to the object only while it is clear, and updateUI sets it while it fills the fields.
 */
using Controls;
using GraphWPFBase;
using WPFObjects;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

using PABCSystem_implementation______;

namespace UI
{
	public class typeUX
	{
		internal SliderWPF redSlider;
		internal SliderWPF greenSlider;
		internal SliderWPF blueSlider;
		internal IntegerBoxWPF curx;
		internal IntegerBoxWPF cury;
		internal IntegerBoxWPF curw;
		internal IntegerBoxWPF curh;
		internal IntegerBoxWPF rot;
		internal TextBoxWPF textbox;
		internal StatusBarWPF status;
		internal PictureWPF curobjIm;
		
		public typeUX()
		{
			// The window is set up first, and the menu, panel and status bar below are docked into
			// it.
			@base.@base.initWindow();
			
			// Docking order sets the layout. The menu is docked before the left panel, so it spans
			// the full width and the panel sits below it. The status bar comes last and runs along
			// the bottom to the right of the panel.
			CreateMenu();
			WPFObjects.WPFObjects.OnMouseMove += OnMouseMove;
			WPFObjects.WPFObjects.OnKeyDown += OnKeyDown;
			
			// Must come before the controls below, which are added to the panel this makes active:
			// 180 wide, with a margin of 10 around each control.
			Controls.Controls.LeftPanel(180, WPFObjects.WPFObjects.RGB(48, 59, 79), 10);
			
			
			// All three sliders share changeColor, so moving any one rebuilds the colour from all
			// three values. They start at 255.
			redSlider = Controls.Controls.Slider("red: ", 0, 255, 255, 5);
			redSlider.ValueChanged = changeColor;
			redSlider.FontSize = 14;
			greenSlider = Controls.Controls.Slider("green: ", 0, 255, 255, 5);
			greenSlider.ValueChanged = changeColor;
			greenSlider.FontSize = 14;
			blueSlider = Controls.Controls.Slider("blue: ", 0, 255, 255, 5);
			blueSlider.ValueChanged = changeColor;
			blueSlider.FontSize = 14;
			
			// Each box rejects text outside its range, so typing 900 into x leaves the object's x
			// as it was.
			curx = Controls.Controls.IntegerBox("x", 0, 800);
			curx.ValueChanged = changePos;
			curx.FontSize = 14;
			cury = Controls.Controls.IntegerBox("y", 0, 600);
			cury.ValueChanged = changePos;
			cury.FontSize = 14;
			curw = Controls.Controls.IntegerBox("width", 0, 800);
			curw.ValueChanged = changesize;
			curw.FontSize = 14;
			curh = Controls.Controls.IntegerBox("height", 0, 600);
			curh.ValueChanged = changesize;
			curh.FontSize = 14;
			rot = Controls.Controls.IntegerBox("angle", 0, 360);
			rot.ValueChanged = ApplyRotation;
			rot.FontSize = 14;
			textbox = Controls.Controls.TextBox("text");
			textbox.ValueChanged = ApplyText;
			textbox.FontSize = 14;
			status = Controls.Controls.StatusBar(24, 0);
			status.FontSize = 14;
			WPFObjects.WPFObjects.Window.Title = "UIMaker v 0.0.3 alpha - ";
			// A project is loaded from a fixed path at startup, before the user opens one from the
			// menu; where that file is missing, the editor starts with none.
			var s = "C:\\Users\\jdoe\\Documents\\UIMaker\\source\\save.uims";
			if (System.IO.File.Exists(s)) @base.@base.p = fileManager.fileManager.openProj(s);
		}
		
		/// <summary>
		/// Replacing a control through these properties only changes the field. The control already
		/// in the panel, and its handler, stay.
		/// </summary>
		public SliderWPF SliderRed
		{
			get
			{
				return redSlider;
			}
			set
			{
				redSlider = value;
			}
		}
		public SliderWPF SliderGreen
		{
			get
			{
				return greenSlider;
			}
			set
			{
				greenSlider = value;
			}
		}
		public SliderWPF SliderBlue
		{
			get
			{
				return blueSlider;
			}
			set
			{
				blueSlider = value;
			}
		}
		public IntegerBoxWPF XBox
		{
			get
			{
				return curx;
			}
			set
			{
				curx = value;
			}
		}
		public IntegerBoxWPF YBox
		{
			get
			{
				return cury;
			}
			set
			{
				cury = value;
			}
		}
		public IntegerBoxWPF WidthBox
		{
			get
			{
				return curw;
			}
			set
			{
				curw = value;
			}
		}
		public IntegerBoxWPF HeightBox
		{
			get
			{
				return curh;
			}
			set
			{
				curh = value;
			}
		}
		public IntegerBoxWPF RotateBox
		{
			get
			{
				return rot;
			}
			set
			{
				rot = value;
			}
		}
		public TextBoxWPF TextInput
		{
			get
			{
				return textbox;
			}
			set
			{
				textbox = value;
			}
		}
		public StatusBarWPF StatusBar
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}
		
		internal void CreateMenu()
		{
			var m = Controls.Controls.Menu();
			// Items are found by position, so the indices below follow the order of these name
			// arrays.
			m.AddRange(new string[] { "file", "create", "state" });
			m[0].AddRange(new string[] { "open project", "save project", "save" });
			m[0][0].Click = OpenProject;
			
			m[1].AddRange(new string[] { "rectangle", "text", "picture", "roundrect", "ellipse" });
			m[1][0].Click = AddRectangle;
			m[1][1].Click = AddText;
			m[1][2].Click = AddPicture;
			m[1][3].Click = AddRoundRect;
			m[1][4].Click = AddEllipse;
			
			m[2].AddRange(new string[] { "moving", "scaling", "rotating" });
			m[2][0].Click = SetMoveState;
			m[2][1].Click = SetScaleState;
			m[2][2].Click = SetRotateState;
			// Reading Height forces a layout pass before the menu height is printed.
			PABCSystem_implementation______.PABCSystem_implementation______.Println(m.Height);
		}

		public void updateUI()
		{
			// md is held while the panel is filled, so the change handlers don't write the rounded
			// values back to the object.
			var m = @base.@base.md;
			// The earlier md value is restored at the end, so a call made while md is already set
			// leaves it set.
			@base.@base.md = true;
			@base.@base.updateIm();
			// Needs a selected object; both callers check isobj first.
			redSlider.Value = @base.@base.curobj().Color.R;
			greenSlider.Value = @base.@base.curobj().Color.G;
			blueSlider.Value = @base.@base.curobj().Color.B;
			curx.Value = PABCSystem_implementation______.PABCSystem_implementation______.Round(@base.@base.curobj().Center.X);
			cury.Value = PABCSystem_implementation______.PABCSystem_implementation______.Round(@base.@base.curobj().Center.Y);
			// Values outside a box's range are clamped by IntegerBoxWPF, so a width of 950 shows
			// as 800, and 120.6 shows as 121.
			curw.Value = PABCSystem_implementation______.PABCSystem_implementation______.Round(@base.@base.curobj().Width);
			curh.Value = PABCSystem_implementation______.PABCSystem_implementation______.Round(@base.@base.curobj().Height);
			rot.Value = PABCSystem_implementation______.PABCSystem_implementation______.Round(@base.@base.curobj().RotateAngle);
			textbox.Text = @base.@base.curobj().Text;
			// Drops the first 11 characters of the full type name. For a type named
			// "WPFObjects.RectangleWPF" with curindex 3, this shows "RectangleWPF (3)". A full
			// name shorter than 11 characters makes Remove throw.
			status.Text = @base.@base.curobj().GetType().ToString().Remove(0, 11)+String.Format(" ({0})", @base.@base.curindex);
			@base.@base.md = m;
		}

		public void OnMouseMove(double x, double y, int mouseButton)
		{
			// Refreshes only while md is set; the colour, position, size and angle handlers do
			// nothing then, so these panel updates are not written back to the object.
			if(@base.@base.isobj() && @base.@base.md) updateUI();
		}
		
		public void OnKeyDown(Key key)
		{
			// Refreshes on any key while an object is selected, whatever md is.
			if (@base.@base.isobj()) updateUI();
		}
		
		internal void changeColor()
		{
			if (!@base.@base.md)
			{
				// Without a selected object the sliders set the open project's background colour instead.
				if (@base.@base.isobj()) @base.@base.curobj().Color = WPFObjects.WPFObjects.RGB((byte)redSlider.Value, (byte)greenSlider.Value, (byte)blueSlider.Value);
				else if (@base.@base.p != null) @base.@base.p.bg.Color = WPFObjects.WPFObjects.RGB((byte)redSlider.Value, (byte)greenSlider.Value, (byte)blueSlider.Value);
			}
		}

		internal void changePos()
		{
			// Either box calls this and both current values are used, so editing x keeps y.
			if (!@base.@base.md && @base.@base.isobj()) @base.@base.curobj().Center = WPFObjects.WPFObjects.Pnt(curx.Value, cury.Value);
		}

		internal void changesize()
		{
			if (!@base.@base.md && @base.@base.isobj())
			{
				// Both dimensions are written when either box changes.
				@base.@base.curobj().Width = curw.Value;
				@base.@base.curobj().Height = curh.Value;
			}
		}

		public void ApplyRotation()
		{
			if (!@base.@base.md && @base.@base.isobj()) @base.@base.curobj().RotateAngle = rot.Value;
		}

		public void ApplyText()
		{
			// Unlike the handlers above, this one does not check md. It writes the text whenever
			// an object is selected, including during the assignment updateUI makes.
			if (@base.@base.isobj()) @base.@base.curobj().Text = textbox.Text;
		}
		
		public void OpenProject()
		{
			// The filter uses the "description|pattern" format of file dialogs; a cancelled dialog
			// gives "".
			var s = fileManager.fileManager.ofname("UIMaker's projects |*.uims");
			if (s != "") @base.@base.p = fileManager.fileManager.openProj(s);
		}
	    public void AddRectangle()
	    {
	    	// New shapes start at 0, 0 in the default colour cldef and are appended to listobj.
	    	@base.@base.listobj.Add(new RectangleWPF(0, 0, 100, 100, @base.@base.cldef));
	    }
	    
	    public void AddText()
	    {
	    	@base.@base.listobj.Add(new TextWPF(0, 0, "TEXT", @base.@base.cldef));
	    }
	    
	    public void AddPicture()
	    {
	    	var s = fileManager.fileManager.ofname("picture|*.png");
	    	// A cancelled dialog adds nothing.
	    	if (s != "") @base.@base.listobj.Add(new PictureWPF(0, 0, s));
	    }
	    
	    public void AddRoundRect()
	    {
	    	@base.@base.listobj.Add(new RoundRectWPF(0, 0, 100, 100, 30, @base.@base.cldef));
	    }
	    
	    public void AddEllipse()
	    {
	    	@base.@base.listobj.Add(new EllipseWPF(0, 0, 30, 30, @base.@base.cldef));
	    }
	    
	    public void SetMoveState()
	    {
	    	// Only sets state; no object changes here.
	    	@base.@base.state = @base.typestate.move;
	    }
	    
	    public void SetScaleState()
	    {
	    	@base.@base.state = @base.typestate.scale;
	    }
	    
	    public void SetRotateState()
	    {
	    	@base.@base.state = @base.typestate.rotate;
	    }
	}
}
