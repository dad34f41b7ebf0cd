static class program
{
	/// <summary>
	/// The window's thread, started by GraphWPFBase, keeps the program running until the window is
	/// closed.
	/// </summary>
	static void Main()
	{
		new UI.typeUX();
	}
}
