using System;
using System.Collections.Generic;
using System.Windows.Media;
using WPFObjects;

namespace @base
{
	/// <summary>
	/// The open project: its title ends the window's title, and bg is its area.
	/// </summary>
	public class project
	{
		public RectangleWPF bg;
		
		public project(int w, int h, string n)
		{
			WPFObjects.WPFObjects.Window.Title += n;
			// The area of a project opened before is hidden, since the new one goes behind it.
			if (@base.p != null) @base.p.bg.Visible = false;
			bg = new RectangleWPF(0, 0, w, h, WPFObjects.WPFObjects.RGB(255, 255, 255));
			bg.ToBack();
		}
	}
	
	/// <summary>
	/// The open project, the objects on it, the selection and the state that dragging works in.
	/// </summary>
	public static class @base
	{
		public static project p;
		public static List<ObjectWPF> listobj;
		public static Color cldef;
		public static typestate state;
		/// <summary>
		/// The selected object's index in listobj, -1 for none.
		/// </summary>
		public static int curindex;
		/// <summary>
		/// Set while the left button is held after a press on the canvas, and while typeUX.updateUI
		/// fills the panel.
		/// </summary>
		public static bool md;
		internal static PictureWPF im;
		
		public static ObjectWPF curobj()
		{
			return listobj[curindex];
		}
		
		public static bool isobj()
		{
			return curindex >= 0;
		}
		
		public static void initWindow()
		{
			listobj = new List<ObjectWPF>();
			curindex = -1;
			cldef = WPFObjects.WPFObjects.RGB(70, 130, 180);
			im = new PictureWPF(0, 0, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "marker.png"));
			im.Visible = false;
			WPFObjects.WPFObjects.OnMouseDown += OnMouseDown;
			WPFObjects.WPFObjects.OnMouseUp += OnMouseUp;
			WPFObjects.WPFObjects.OnMouseMove += OnMouseMove;
		}
		
		/// <summary>
		/// A left press selects the topmost object whose bounds hold the pointer, or none.
		/// </summary>
		internal static void OnMouseDown(double x, double y, int mouseButton)
		{
			if (mouseButton != 1) return;
			curindex = -1;
			for (var i = listobj.Count - 1; i >= 0 && curindex < 0; i--)
			{
				var o = listobj[i];
				if (x >= o.Left && x <= o.Left + o.Width && y >= o.Top && y <= o.Top + o.Height) curindex = i;
			}
			md = true;
			updateIm();
		}
		
		internal static void OnMouseUp(double x, double y, int mouseButton)
		{
			md = false;
		}
		
		internal static void OnMouseMove(double x, double y, int mouseButton)
		{
			if (!md || !isobj()) return;
			var o = curobj();
			if (state == typestate.move) o.Center = WPFObjects.WPFObjects.Pnt(x, y);
			else if (state == typestate.scale)
			{
				if (x > o.Left && y > o.Top)
				{
					o.Width = x - o.Left;
					o.Height = y - o.Top;
				}
			}
			// The angle is kept within 0..360, the angle box's range.
			else o.RotateAngle = (Math.Atan2(y - o.Center.Y, x - o.Center.X) * 180 / Math.PI + 360) % 360;
		}
		
		/// <summary>
		/// Keeps the selection marker on the selected object, a little larger, at its angle and in
		/// front; hidden while nothing is selected.
		/// </summary>
		public static void updateIm()
		{
			im.Visible = isobj();
			if (isobj())
			{
				var o = curobj();
				im.Width = o.Width + 10;
				im.Height = o.Height + 10;
				im.Center = o.Center;
				im.RotateAngle = o.RotateAngle;
				im.ToFront();
			}
		}
	}
}
