/*
 * The caller implements this to receive every start, progress, end, error and cancel report.
 */
#pragma warning disable 109

public interface IPbeCallbackRef
{
	void OnCallback(ICallbackParam pParam);
}
