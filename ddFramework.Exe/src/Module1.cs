/*
 * Sets up the language runtime for this assembly before other code runs: it registers the module,
 * clears a compiler option flag and initializes statics.
 */
using System;
static class Module1
{
    internal static void InitVulcanModuleAssembly()
    {
        try
        {
            global::Vulcan.Runtime.State.AppModule = typeof(ddFramework.Exe.Functions).Module;
            global::Vulcan.Runtime.State.CompilerOptionVO11 = false;
            VulcanRTFuncs.Functions.__InitStatics();
        }
        catch (Exception e1)
        {
            throw new Exception("Error when executing code in INIT procedure", e1);
        }
    }
}
