/*
 * Runs PbeKicker on the file named by the first argument, with this class receiving the callbacks.
 * The process exits with 0 only when PbeKicker returns 0, and with 1 otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
#pragma warning disable 109

// PbeKickerExample PLAYLIST: shakes the playlist, prints each callback, the return code and each stream.
internal sealed class Program : IPbeCallbackRef
{
	public void OnCallback(ICallbackParam pParam)
	{
		Console.WriteLine("{0} {1}/{2} error {3}", pParam.Event, pParam.CurrentNumber, pParam.Total, pParam.ErrorCode);
	}

	private static int Main(string[] args)
	{
		IList<Stream> outStream;
		int result = PbeKicker.PbeKicker.Run(File.OpenRead(args[0]), new Program(), out outStream);
		Console.WriteLine(result);
		// Streams are printed only when a list came back.
		if (null != outStream)
		{
			foreach (Stream stream in outStream)
			{
				Console.WriteLine(new StreamReader(stream).ReadToEnd());
			}
		}
		return (0 == result) ? 0 : 1;
	}
}
