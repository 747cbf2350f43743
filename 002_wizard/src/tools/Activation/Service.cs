namespace tools.Activation {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://gallalor.com")]
public class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback ActivateRegNumberOperationCompleted;

    private ActivateRegNumberCompletedEventHandler activateRegNumberCompletedHandler;

    /// <remarks/>
    public Service() {
        this.Url = wizard.Properties.Resources.s_ActServiceUrl;
    }
    
    /// <remarks/>
    public event ActivateRegNumberCompletedEventHandler ActivateRegNumberCompleted {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            activateRegNumberCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            activateRegNumberCompletedHandler -= value;
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://gallalor.com/ActivateRegNumber", RequestNamespace="http://gallalor.com", ResponseNamespace="http://gallalor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ActivateRegNumber(string strRegNumber, string strHwdId) {
        object[] results = this.Invoke("ActivateRegNumber", new object[] {
                    strRegNumber,
                    strHwdId});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginActivateRegNumber(string strRegNumber, string strHwdId, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ActivateRegNumber", new object[] {
                    strRegNumber,
                    strHwdId}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndActivateRegNumber(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void ActivateRegNumberAsync(string strRegNumber, string strHwdId) {
        this.ActivateRegNumberAsync(strRegNumber, strHwdId, null);
    }
    
    /// <remarks/>
    public void ActivateRegNumberAsync(string strRegNumber, string strHwdId, object userState) {
        if ((this.ActivateRegNumberOperationCompleted == null)) {
            this.ActivateRegNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateRegNumberOperationCompleted);
        }
        this.InvokeAsync("ActivateRegNumber", new object[] {
                    strRegNumber,
                    strHwdId}, this.ActivateRegNumberOperationCompleted, userState);
    }
    
    private void OnActivateRegNumberOperationCompleted(object arg) {
        if ((this.activateRegNumberCompletedHandler != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.activateRegNumberCompletedHandler(this, new ActivateRegNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}
}
