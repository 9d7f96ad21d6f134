/*
 * Wraps a script object's COM dispatch pointer, handed over by ScriptEngine, so script methods can
 * be called by name through late binding. On failure, the engine site's recorded script exception
 * is thrown when there is one. After Dispose releases the COM object, CallMethod throws
 * InvalidOperationException.
 */
using System;
using System.Runtime.InteropServices;

public sealed class ParsedScript : IDisposable
{
    private object _dispatch;
    private readonly ScriptEngine _engine;

    internal ParsedScript(ScriptEngine engine, IntPtr dispatch)
    {
        _engine = engine;
        _dispatch = Marshal.GetObjectForIUnknown(dispatch);
    }

    public object CallMethod(string methodName, params object[] arguments)
    {
        if (_dispatch == null)
        {
            throw new InvalidOperationException();
        }
        if (methodName == null)
        {
            throw new ArgumentNullException("methodName");
        }

        try
        {
            return _dispatch.GetType().InvokeMember(
                methodName, System.Reflection.BindingFlags.InvokeMethod, null, _dispatch, arguments);
        }
        catch
        {
            // A failed call is replaced by the exception the engine's site captured, which carries
            // the script's own error. Without one, the original exception is rethrown unchanged.
            if (_engine.Site.LastException != null)
            {
                throw _engine.Site.LastException;
            }

            throw;
        }
    }

    /// <summary>
    /// Dispose is implemented explicitly, so callers dispose through a using block or an
    /// IDisposable cast. Calling it again does nothing.
    /// </summary>
    void IDisposable.Dispose()
    {
        if (_dispatch != null)
        {
            Marshal.ReleaseComObject(_dispatch);
            _dispatch = null;
        }
    }
}
