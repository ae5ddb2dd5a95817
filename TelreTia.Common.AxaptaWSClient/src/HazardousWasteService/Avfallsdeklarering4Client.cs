namespace TelreTia.Common.AxaptaWSClient.HazardousWasteService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Avfallsdeklarering4Client : System.ServiceModel.ClientBase<IAvfallsdeklarering>, IAvfallsdeklarering {
        
        public Avfallsdeklarering4Client() {
        }
        
        public Avfallsdeklarering4Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Avfallsdeklarering4Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Avfallsdeklarering4Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Avfallsdeklarering4Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string NyeDeklarasjoner(string nokkel, string brukerid, string xmldata) {
            return base.Channel.NyeDeklarasjoner(nokkel, brukerid, xmldata);
        }
        
        public string SendDeklarasjoner(string nokkel, string brukerid, string xmldata) {
            return base.Channel.SendDeklarasjoner(nokkel, brukerid, xmldata);
        }
        
        public string KontrollerDeklarasjoner(string nokkel, string brukerid, string xmldata) {
            return base.Channel.KontrollerDeklarasjoner(nokkel, brukerid, xmldata);
        }
        
        public string HentDeklarasjoner(string nokkel, string xmlfilter, bool inkluderVedlegg) {
            return base.Channel.HentDeklarasjoner(nokkel, xmlfilter, inkluderVedlegg);
        }
        
        public string NyNummerserie(string nokkel, string brukerid, string xmldata) {
            return base.Channel.NyNummerserie(nokkel, brukerid, xmldata);
        }
        
        public string AvvisDeklarasjon(string nokkel, string brukerid, string xmldata) {
            return base.Channel.AvvisDeklarasjon(nokkel, brukerid, xmldata);
        }
        
        public string SlettDeklarasjon(string nokkel, string brukerid, string xmldata) {
            return base.Channel.SlettDeklarasjon(nokkel, brukerid, xmldata);
        }
        
        public string HentFerdigeDeklarasjoner(string nokkel, string xmlfilter) {
            return base.Channel.HentFerdigeDeklarasjoner(nokkel, xmlfilter);
        }
        
        public string SplittDeklarasjon(string nokkel, string brukerid, string xmldata) {
            return base.Channel.SplittDeklarasjon(nokkel, brukerid, xmldata);
        }
        
        public string MottattDeklarasjon(string nokkel, string brukerid, string xmldata) {
            return base.Channel.MottattDeklarasjon(nokkel, brukerid, xmldata);
        }
        
        public string NyKontrollDeklarasjon(string nokkel, string brukerid, string xmldata) {
            return base.Channel.NyKontrollDeklarasjon(nokkel, brukerid, xmldata);
        }
        
        public string KarenstidDeklarasjon(string nokkel, string brukerid, string xmldata) {
            return base.Channel.KarenstidDeklarasjon(nokkel, brukerid, xmldata);
        }
    }
}
