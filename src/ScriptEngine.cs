using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using Jint;
using Jint.Native;
using Jint.Native.Function;
using Jint.Runtime;

/// <summary>
/// Runs JavaScript with Jint in place of the Windows script engine (JScript/Chakra COM). The
/// language names only which of those engines was meant; both run JavaScript.
/// </summary>
public sealed class ScriptEngine : IDisposable
{
    private Engine _engine;

    public ScriptEngine(string language)
    {
        _engine = new Engine();
        Site = new ScriptSite();
    }

    public ScriptSite Site { get; private set; }

    /// <summary>
    /// Runs the script and hands ParsedScript an object with one method per global function,
    /// so that InvokeMember by a function's name calls it.
    /// </summary>
    public ParsedScript Parse(string text)
    {
        Run(() => _engine.Execute(text));

        ModuleBuilder module = AppDomain.CurrentDomain
            .DefineDynamicAssembly(new AssemblyName("ScriptDispatch"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("ScriptDispatch");
        TypeBuilder type = module.DefineType("ScriptDispatch", TypeAttributes.Public, typeof(ScriptDispatch));
        type.DefineDefaultConstructor(MethodAttributes.Public);
        MethodInfo call = typeof(ScriptDispatch).GetMethod("Call", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (JsValue key in _engine.Global.GetOwnPropertyKeys(Types.String))
        {
            if (!(_engine.Global.Get(key) is Function))
            {
                continue;
            }
            MethodBuilder method = type.DefineMethod(key.ToString(), MethodAttributes.Public | MethodAttributes.HideBySig,
                typeof(object), new Type[] { typeof(object[]) });
            method.DefineParameter(1, ParameterAttributes.None, "arguments").SetCustomAttribute(
                new CustomAttributeBuilder(typeof(ParamArrayAttribute).GetConstructor(Type.EmptyTypes), new object[0]));
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldstr, key.ToString());
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, call);
            il.Emit(OpCodes.Ret);
        }

        ScriptDispatch dispatch = (ScriptDispatch)Activator.CreateInstance(type.CreateType());
        dispatch.Engine = this;
        IntPtr unknown = Marshal.GetIUnknownForObject(dispatch);
        try
        {
            return new ParsedScript(this, unknown);
        }
        finally
        {
            Marshal.Release(unknown);
        }
    }

    private object Call(string name, object[] arguments)
    {
        return Run(() => _engine.Invoke(name, arguments)).ToObject();
    }

    /// <summary>
    /// A script error is kept in Site.LastException and thrown as a ScriptException.
    /// </summary>
    private T Run<T>(Func<T> action)
    {
        try
        {
            return action();
        }
        catch (JavaScriptException e)
        {
            Site.LastException = new ScriptException(e.Message, e)
            {
                Description = e.Message,
                Line = e.Location.Start.Line,
                Column = e.Location.Start.Column
            };
        }
        catch (Acornima.ParseErrorException e)
        {
            Site.LastException = new ScriptException(e.Message, e)
            {
                Description = e.Description,
                Line = e.LineNumber,
                Column = e.Column
            };
        }
        throw Site.LastException;
    }

    public void Dispose()
    {
        if (_engine != null)
        {
            _engine.Dispose();
            _engine = null;
        }
    }

    public sealed class ScriptSite
    {
        public ScriptException LastException { get; internal set; }
    }

    /// <summary>
    /// Base of the type Parse builds; its methods hand each call on to the script.
    /// </summary>
    public class ScriptDispatch
    {
        internal ScriptEngine Engine;

        protected object Call(string name, object[] arguments)
        {
            return Engine.Call(name, arguments);
        }
    }
}
