using System;
using VALMENO.LPR;
using Xunit;

namespace Tests.Interop
{
    public class LPREngineTests
    {
        // The native DTKLPR engine is not on this machine: the wrapper's load step fails (on
        // Windows the engine DLL is not found; under Mono the Windows LoadLibrary entry is absent
        // first), so no engine is handed out.
        [Fact]
        public void EngineCannotBeCreatedWithoutTheNativeLibrary()
        {
            Exception ex = Record.Exception(() => { using (new LPREngine()) { } });

            TypeInitializationException load = Assert.IsType<TypeInitializationException>(ex);
            Assert.Equal("VALMENO.LPR.DTKLPRDLL", load.TypeName);
            Assert.True(load.InnerException is DllNotFoundException || load.InnerException is EntryPointNotFoundException, load.InnerException?.ToString());
        }
    }
}
