namespace Dao.ServiceReference1 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.swListaImagenesJatoSoap")]
    public interface swListaImagenesJatoSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/F_ListaImagen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet F_ListaImagen(string pIdJato);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/F_ListaImagen", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> F_ListaImagenAsync(string pIdJato);
    }
}
