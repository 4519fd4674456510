namespace RestApi.WSdfonline {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSdfonlineSoap", Namespace="http://tempuri.org/")]
    public partial class WSdfonline : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WSdfonline() {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["WSdfonline"];
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DispArt")]
        public System.Data.DataTable DispArt(string CodArt) {
            object[] results = this.Invoke("DispArt", new object[] {
                        CodArt});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PrevisioneArrivi")]
        public System.Data.DataTable PrevisioneArrivi(string CodArt) {
            object[] results = this.Invoke("PrevisioneArrivi", new object[] {
                        CodArt});
            return ((System.Data.DataTable)(results[0]));
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void AggiornaLogClientiAgentiCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void ClientiAssociatiAgenteCompletedEventHandler(object sender, ClientiAssociatiAgenteCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void ClientiNonAssociatiAgenteCompletedEventHandler(object sender, ClientiNonAssociatiAgenteCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void ControlloClientiAgentiLogCompletedEventHandler(object sender, ControlloClientiAgentiLogCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void AutoCompleteControlCompletedEventHandler(object sender, AutoCompleteControlCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void PrevisioneArriviCompletedEventHandler(object sender, PrevisioneArriviCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void DispArtCompletedEventHandler(object sender, DispArtCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class ClientiAssociatiAgenteCompletedEventArgs : AsyncCompletedEventArgs {
        
        private ClientiAssociatiAgenteCompletedEventArgs() : base(null, false, null) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class ClientiNonAssociatiAgenteCompletedEventArgs : AsyncCompletedEventArgs {
        
        private ClientiNonAssociatiAgenteCompletedEventArgs() : base(null, false, null) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class ControlloClientiAgentiLogCompletedEventArgs : AsyncCompletedEventArgs {
        
        private ControlloClientiAgentiLogCompletedEventArgs() : base(null, false, null) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class AutoCompleteControlCompletedEventArgs : AsyncCompletedEventArgs {
        
        private AutoCompleteControlCompletedEventArgs() : base(null, false, null) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class PrevisioneArriviCompletedEventArgs : AsyncCompletedEventArgs {
        
        private PrevisioneArriviCompletedEventArgs() : base(null, false, null) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class DispArtCompletedEventArgs : AsyncCompletedEventArgs {
        
        private DispArtCompletedEventArgs() : base(null, false, null) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    public partial class HelloWorldCompletedEventArgs : AsyncCompletedEventArgs {
        
        private HelloWorldCompletedEventArgs() : base(null, false, null) {
        }
    }
}
