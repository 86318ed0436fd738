namespace Dao.ServiceReference1 {
    using System.Data;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.swListaImagenesJatoSoap")]
    public interface swListaImagenesJatoSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://servicio-imagenes.example/F_ListaImagen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet F_ListaImagen(string pIdJato);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://servicio-imagenes.example/F_ListaImagen", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> F_ListaImagenAsync(string pIdJato);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface swListaImagenesJatoSoapChannel : Dao.ServiceReference1.swListaImagenesJatoSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class swListaImagenesJatoSoapClient : System.ServiceModel.ClientBase<Dao.ServiceReference1.swListaImagenesJatoSoap>, Dao.ServiceReference1.swListaImagenesJatoSoap {
        
        public swListaImagenesJatoSoapClient() {
        }
        
#if NETFRAMEWORK // constructors that read the endpoint from app.config: .NET's WCF client has no config file
        public swListaImagenesJatoSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public swListaImagenesJatoSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public swListaImagenesJatoSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
#endif
        
        public swListaImagenesJatoSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet F_ListaImagen(string pIdJato) {
            return base.Channel.F_ListaImagen(pIdJato);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> F_ListaImagenAsync(string pIdJato) {
            return base.Channel.F_ListaImagenAsync(pIdJato);
        }
    }
}
