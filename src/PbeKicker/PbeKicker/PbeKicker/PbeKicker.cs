/*
 * Provides the static entry point. Run parses the input stream through a new manager, runs it and
 * then disposes it. ForceCancel forwards to whichever manager Run last stored in the shared static
 * field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 109

namespace PbeKicker
{
	public class PbeKicker : IDisposable
	{
		private static PbeKickerManager m_pManager;

		public PbeKicker()
		{
		}

		private void OnDispose()
		{
			this.OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public static int Run(Stream inStream, IPbeCallbackRef pHandler, out IList<Stream> outStream)
		{
			int num = 24576;
			int result;
			outStream = null;
			// A null input returns 24576 at once, with outStream left null.
			if (null == inStream)
			{
				result = num;
				return result;
			}
			PbeKicker.m_pManager = new PbeKickerManager(inStream, pHandler);
			num = PbeKicker.m_pManager.Shake(out outStream);
			IDisposable disposable = PbeKicker.m_pManager;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			result = num;
			return result;
		}

		public static void ForceCancel()
		{
			// Once Run has disposed the manager, its wrapper is null, so a cancel that arrives
			// after that does nothing.
			if (PbeKicker.m_pManager != null)
			{
				PbeKicker.m_pManager.ForceCancel();
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.OnDispose();
			}
			else
			{
				this.OnFinalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
