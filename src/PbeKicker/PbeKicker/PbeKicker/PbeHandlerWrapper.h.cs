/*
 * Declares the two operations the manager uses: running the engine and forcing a cancel.
 */
#pragma warning disable 109

internal interface IPbeHandlerWrapper
{
	int Shake();

	void ForceCancel();
}
