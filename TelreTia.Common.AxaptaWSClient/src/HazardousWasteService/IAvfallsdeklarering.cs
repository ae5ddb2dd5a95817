#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.HazardousWasteService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="HazardousWasteService.IAvfallsdeklarering")]
    public interface IAvfallsdeklarering {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/NyeDeklarasjoner", ReplyAction="http://tempuri.org/IAvfallsdeklarering/NyeDeklarasjonerResponse")]
        string NyeDeklarasjoner(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/SendDeklarasjoner", ReplyAction="http://tempuri.org/IAvfallsdeklarering/SendDeklarasjonerResponse")]
        string SendDeklarasjoner(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/KontrollerDeklarasjoner", ReplyAction="http://tempuri.org/IAvfallsdeklarering/KontrollerDeklarasjonerResponse")]
        string KontrollerDeklarasjoner(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/HentDeklarasjoner", ReplyAction="http://tempuri.org/IAvfallsdeklarering/HentDeklarasjonerResponse")]
        string HentDeklarasjoner(string nokkel, string xmlfilter, bool inkluderVedlegg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/NyNummerserie", ReplyAction="http://tempuri.org/IAvfallsdeklarering/NyNummerserieResponse")]
        string NyNummerserie(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/AvvisDeklarasjon", ReplyAction="http://tempuri.org/IAvfallsdeklarering/AvvisDeklarasjonResponse")]
        string AvvisDeklarasjon(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/SlettDeklarasjon", ReplyAction="http://tempuri.org/IAvfallsdeklarering/SlettDeklarasjonResponse")]
        string SlettDeklarasjon(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/HentFerdigeDeklarasjoner", ReplyAction="http://tempuri.org/IAvfallsdeklarering/HentFerdigeDeklarasjonerResponse")]
        string HentFerdigeDeklarasjoner(string nokkel, string xmlfilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/SplittDeklarasjon", ReplyAction="http://tempuri.org/IAvfallsdeklarering/SplittDeklarasjonResponse")]
        string SplittDeklarasjon(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/MottattDeklarasjon", ReplyAction="http://tempuri.org/IAvfallsdeklarering/MottattDeklarasjonResponse")]
        string MottattDeklarasjon(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/NyKontrollDeklarasjon", ReplyAction="http://tempuri.org/IAvfallsdeklarering/NyKontrollDeklarasjonResponse")]
        string NyKontrollDeklarasjon(string nokkel, string brukerid, string xmldata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAvfallsdeklarering/KarenstidDeklarasjon", ReplyAction="http://tempuri.org/IAvfallsdeklarering/KarenstidDeklarasjonResponse")]
        string KarenstidDeklarasjon(string nokkel, string brukerid, string xmldata);
    }
}

#pragma warning restore 1591
