/*
 * Reports an exception from ThreadExceptionEventArgs by writing the same message to DRLog.Log, the
 * console and a message box.
 */
using System;
using System.Threading;
using System.Windows.Forms;

internal class App
{
	///<summary>OnUnhandled</summary>
	internal static void OnUnhandled(object sender, ThreadExceptionEventArgs e)
	{
		DRLog.Log.Append(string.Format("Unhandled exception - {0}", e.Exception.Message));
		Console.WriteLine(string.Format("Unhandled exception - {0}", e.Exception.Message));
		// The modal box blocks this thread until dismissed, so the message is already logged and
		// printed by then.
		MessageBox.Show(string.Format("Unhandled exception - {0}", e.Exception.Message));
	} //OnUnhandled
} //App
