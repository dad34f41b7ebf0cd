/*
 * Loads a project from a text file and gets a file name from the user through an open-file dialog.
 * openProj reads all lines as UTF-8, closes the file, then builds a project from a title and two
 * dimensions. The rest declares empty lifecycle hooks, marker attributes, an I/O interface and
 * enums for alignment, font style and transform state.
 */
using System;
using PABCSystem;
using Controls;
using System.Text;
using System.Linq;
using @base;
namespace fileManager{
[FileManager]
public class fileManager
{
    public static void Initialize()
    {
    
    }
public static project openProj(string fname) 
{
PABCSystem.Text f1 = default(PABCSystem.Text);
PABCSystem.PABCSystem.TextFileInit(ref f1);
int w, h;
string tl = "";
PABCSystem.PABCSystem.Assign(f1,fname);
// Assign only binds the name, so Reset, which opens the file for reading as UTF-8, must come after
// it.
f1.Reset( System.Text.Encoding.UTF8 );
// The lines are read once, and the file is closed before they are parsed.
var ls = f1.Lines().ToArray();
f1.Close();
 tl = ls[0];
w = PABCSystem_implementation______.PABCSystem_implementation______.Code(ls[1][0]);
h = PABCSystem_implementation______.PABCSystem_implementation______.Code(ls[1][1]);
return new project(w,h,tl);
}
public static string ofname(string filt)
{
    string ret = "";
     OpenFileDialogWPF dlg =  Controls.Controls.OpenFileDialog("",filt);
    // If the dialog is cancelled, ret stays empty, so callers get an empty string rather than
    // null.
    if (dlg.ShowDialog())
        ret = dlg.FileName();
    return ret;
}
}
[AttributeUsage(AttributeTargets.All)]
public class FileManagerAttribute: System.Attribute{
}
}//end implementation declaration
namespace fileManager_implementation______{
[FileManagerImplementation]
public class fileManager_implementation______
{
public static void Bootstrap()
{
}
public static void Cleanup()
{
}
}//end implementation 
[AttributeUsage(AttributeTargets.All)]
public class FileManagerImplementationAttribute: System.Attribute{
}
}
namespace UI
{
[UserInterface]
public class UserInterface
{
    public static void Configure()
    {
    
    }
}
[AttributeUsage(AttributeTargets.All)]
public class UserInterfaceAttribute: System.Attribute{
}
}//end implementation declaration
namespace UI_implementation______{
[UserInterfaceImplementation]
public class UI_implementation______
{
public static void Activate()
{
}
public static void Deactivate()
{
}
}//end implementation 
[AttributeUsage(AttributeTargets.All)]
public class UserInterfaceImplementationAttribute: System.Attribute{
}
}
public class CountedNamespaceAttribute: System.Attribute{
public string Namespace;
public int count;
/// <summary>
/// The count comes first in the arguments, before the namespace name.
/// </summary>
public CountedNamespaceAttribute(int cnt ,string nsName){
count =cnt;
Namespace = nsName;
}
}
namespace PABCSystem
{
public interface IOSystem
{
int peek();
char read_symbol();
/// <summary>
/// Each ref overload fills the caller's variable in place.
/// </summary>
void read(ref int x);
void read(ref double x);
void read(ref char x);
void read(ref string x);
void read(ref byte x);
void read(ref sbyte x);
void read(ref short x);
void read(ref ushort x);
void read(ref uint x);
void read(ref long x);
void read(ref ulong x);
void read(ref float x);
void read(ref bool x);
void read(ref System.Numerics.BigInteger x);
void readln();
string ReadLine();
string ReadLexem();
void write(object obj);
unsafe void write(void* p);
void writeln();
}
}
namespace GraphWPF
{public enum Alignment { LeftTop, CenterTop, RightTop, LeftCenter, Center, RightCenter, LeftBottom, CenterBottom, RightBottom };
public enum FontStyle { Normal, Bold, Italic, BoldItalic};
}
namespace @base{
public enum typestate { move, scale, rotate };
}
