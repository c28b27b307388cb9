namespace TalreTo.Metadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using WSAccessControlEntry = TalreTo.Document.WSAccessControlEntry;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapDocumentMetadataServiceServiceSoapBinding", Namespace="http://endpoint.soap.webservice.solvivo.com/")]
    public class SoapDocumentMetadataServiceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback listAttributeSetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback listTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAccessControlListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAttributeSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback setAccessControlListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAttributeOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback isWritableOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteAttributeSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback setAttributeOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback storeAttributeSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAttributeOptionsByCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback storeTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback addAttributeOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAttributeSetByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTemplateByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback isReadableOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public SoapDocumentMetadataServiceService() {
            this.Url = global::TalreTo.Properties.Settings.Default.TalreTo_Metadata_DocumentMetadataServiceImplService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event listAttributeSetsCompletedEventHandler listAttributeSetsCompleted;
        
        /// <remarks/>
        public event listTemplatesCompletedEventHandler listTemplatesCompleted;
        
        /// <remarks/>
        public event getTemplateCompletedEventHandler getTemplateCompleted;
        
        /// <remarks/>
        public event getAccessControlListCompletedEventHandler getAccessControlListCompleted;
        
        /// <remarks/>
        public event getAttributeSetCompletedEventHandler getAttributeSetCompleted;
        
        /// <remarks/>
        public event setAccessControlListCompletedEventHandler setAccessControlListCompleted;
        
        /// <remarks/>
        public event getAttributeOptionsCompletedEventHandler getAttributeOptionsCompleted;
        
        /// <remarks/>
        public event isWritableCompletedEventHandler isWritableCompleted;
        
        /// <remarks/>
        public event deleteAttributeSetCompletedEventHandler deleteAttributeSetCompleted;
        
        /// <remarks/>
        public event setAttributeOptionsCompletedEventHandler setAttributeOptionsCompleted;
        
        /// <remarks/>
        public event storeAttributeSetCompletedEventHandler storeAttributeSetCompleted;
        
        /// <remarks/>
        public event getAttributeOptionsByCategoryCompletedEventHandler getAttributeOptionsByCategoryCompleted;
        
        /// <remarks/>
        public event storeTemplateCompletedEventHandler storeTemplateCompleted;
        
        /// <remarks/>
        public event deleteTemplateCompletedEventHandler deleteTemplateCompleted;
        
        /// <remarks/>
        public event addAttributeOptionCompletedEventHandler addAttributeOptionCompleted;
        
        /// <remarks/>
        public event getAttributeSetByIdCompletedEventHandler getAttributeSetByIdCompleted;
        
        /// <remarks/>
        public event getTemplateByIdCompletedEventHandler getTemplateByIdCompleted;
        
        /// <remarks/>
        public event isReadableCompletedEventHandler isReadableCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("listAttributeSets", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("attributeSet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSAttributeSet[] listAttributeSets([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid) {
            object[] results = this.Invoke("listAttributeSets", new object[] {
                        sid});
            return ((WSAttributeSet[])(results[0]));
        }
        
        /// <remarks/>
        public void listAttributeSetsAsync(string sid) {
            this.listAttributeSetsAsync(sid, null);
        }
        
        /// <remarks/>
        public void listAttributeSetsAsync(string sid, object userState) {
            if ((this.listAttributeSetsOperationCompleted == null)) {
                this.listAttributeSetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistAttributeSetsOperationCompleted);
            }
            this.InvokeAsync("listAttributeSets", new object[] {
                        sid}, this.listAttributeSetsOperationCompleted, userState);
        }
        
        private void OnlistAttributeSetsOperationCompleted(object arg) {
            if ((this.listAttributeSetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listAttributeSetsCompleted(this, new listAttributeSetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("listTemplates", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("template", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSTemplate[] listTemplates([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid) {
            object[] results = this.Invoke("listTemplates", new object[] {
                        sid});
            return ((WSTemplate[])(results[0]));
        }
        
        /// <remarks/>
        public void listTemplatesAsync(string sid) {
            this.listTemplatesAsync(sid, null);
        }
        
        /// <remarks/>
        public void listTemplatesAsync(string sid, object userState) {
            if ((this.listTemplatesOperationCompleted == null)) {
                this.listTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistTemplatesOperationCompleted);
            }
            this.InvokeAsync("listTemplates", new object[] {
                        sid}, this.listTemplatesOperationCompleted, userState);
        }
        
        private void OnlistTemplatesOperationCompleted(object arg) {
            if ((this.listTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listTemplatesCompleted(this, new listTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getTemplate", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("template", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSTemplate getTemplate([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name) {
            object[] results = this.Invoke("getTemplate", new object[] {
                        sid,
                        name});
            return ((WSTemplate)(results[0]));
        }
        
        /// <remarks/>
        public void getTemplateAsync(string sid, string name) {
            this.getTemplateAsync(sid, name, null);
        }
        
        /// <remarks/>
        public void getTemplateAsync(string sid, string name, object userState) {
            if ((this.getTemplateOperationCompleted == null)) {
                this.getTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTemplateOperationCompleted);
            }
            this.InvokeAsync("getTemplate", new object[] {
                        sid,
                        name}, this.getTemplateOperationCompleted, userState);
        }
        
        private void OngetTemplateOperationCompleted(object arg) {
            if ((this.getTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTemplateCompleted(this, new getTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getAccessControlList", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSAccessControlEntry[] getAccessControlList([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long templateId) {
            object[] results = this.Invoke("getAccessControlList", new object[] {
                        sid,
                        templateId});
            return ((WSAccessControlEntry[])(results[0]));
        }
        
        /// <remarks/>
        public void getAccessControlListAsync(string sid, long templateId) {
            this.getAccessControlListAsync(sid, templateId, null);
        }
        
        /// <remarks/>
        public void getAccessControlListAsync(string sid, long templateId, object userState) {
            if ((this.getAccessControlListOperationCompleted == null)) {
                this.getAccessControlListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAccessControlListOperationCompleted);
            }
            this.InvokeAsync("getAccessControlList", new object[] {
                        sid,
                        templateId}, this.getAccessControlListOperationCompleted, userState);
        }
        
        private void OngetAccessControlListOperationCompleted(object arg) {
            if ((this.getAccessControlListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAccessControlListCompleted(this, new getAccessControlListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getAttributeSet", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("attributeSet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSAttributeSet getAttributeSet([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name) {
            object[] results = this.Invoke("getAttributeSet", new object[] {
                        sid,
                        name});
            return ((WSAttributeSet)(results[0]));
        }
        
        /// <remarks/>
        public void getAttributeSetAsync(string sid, string name) {
            this.getAttributeSetAsync(sid, name, null);
        }
        
        /// <remarks/>
        public void getAttributeSetAsync(string sid, string name, object userState) {
            if ((this.getAttributeSetOperationCompleted == null)) {
                this.getAttributeSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttributeSetOperationCompleted);
            }
            this.InvokeAsync("getAttributeSet", new object[] {
                        sid,
                        name}, this.getAttributeSetOperationCompleted, userState);
        }
        
        private void OngetAttributeSetOperationCompleted(object arg) {
            if ((this.getAttributeSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAttributeSetCompleted(this, new getAttributeSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("setAccessControlList", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setAccessControlList([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long templateId, [System.Xml.Serialization.XmlElementAttribute("acl", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] WSAccessControlEntry[] acl) {
            this.Invoke("setAccessControlList", new object[] {
                        sid,
                        templateId,
                        acl});
        }
        
        /// <remarks/>
        public void setAccessControlListAsync(string sid, long templateId, WSAccessControlEntry[] acl) {
            this.setAccessControlListAsync(sid, templateId, acl, null);
        }
        
        /// <remarks/>
        public void setAccessControlListAsync(string sid, long templateId, WSAccessControlEntry[] acl, object userState) {
            if ((this.setAccessControlListOperationCompleted == null)) {
                this.setAccessControlListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetAccessControlListOperationCompleted);
            }
            this.InvokeAsync("setAccessControlList", new object[] {
                        sid,
                        templateId,
                        acl}, this.setAccessControlListOperationCompleted, userState);
        }
        
        private void OnsetAccessControlListOperationCompleted(object arg) {
            if ((this.setAccessControlListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setAccessControlListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getAttributeOptions", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] getAttributeOptions([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long setId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string attribute) {
            object[] results = this.Invoke("getAttributeOptions", new object[] {
                        sid,
                        setId,
                        attribute});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getAttributeOptionsAsync(string sid, long setId, string attribute) {
            this.getAttributeOptionsAsync(sid, setId, attribute, null);
        }
        
        /// <remarks/>
        public void getAttributeOptionsAsync(string sid, long setId, string attribute, object userState) {
            if ((this.getAttributeOptionsOperationCompleted == null)) {
                this.getAttributeOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttributeOptionsOperationCompleted);
            }
            this.InvokeAsync("getAttributeOptions", new object[] {
                        sid,
                        setId,
                        attribute}, this.getAttributeOptionsOperationCompleted, userState);
        }
        
        private void OngetAttributeOptionsOperationCompleted(object arg) {
            if ((this.getAttributeOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAttributeOptionsCompleted(this, new getAttributeOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("isWritable", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isWritable([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long templateId) {
            object[] results = this.Invoke("isWritable", new object[] {
                        sid,
                        templateId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void isWritableAsync(string sid, long templateId) {
            this.isWritableAsync(sid, templateId, null);
        }
        
        /// <remarks/>
        public void isWritableAsync(string sid, long templateId, object userState) {
            if ((this.isWritableOperationCompleted == null)) {
                this.isWritableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnisWritableOperationCompleted);
            }
            this.InvokeAsync("isWritable", new object[] {
                        sid,
                        templateId}, this.isWritableOperationCompleted, userState);
        }
        
        private void OnisWritableOperationCompleted(object arg) {
            if ((this.isWritableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isWritableCompleted(this, new isWritableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("deleteAttributeSet", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void deleteAttributeSet([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long setId) {
            this.Invoke("deleteAttributeSet", new object[] {
                        sid,
                        setId});
        }
        
        /// <remarks/>
        public void deleteAttributeSetAsync(string sid, long setId) {
            this.deleteAttributeSetAsync(sid, setId, null);
        }
        
        /// <remarks/>
        public void deleteAttributeSetAsync(string sid, long setId, object userState) {
            if ((this.deleteAttributeSetOperationCompleted == null)) {
                this.deleteAttributeSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteAttributeSetOperationCompleted);
            }
            this.InvokeAsync("deleteAttributeSet", new object[] {
                        sid,
                        setId}, this.deleteAttributeSetOperationCompleted, userState);
        }
        
        private void OndeleteAttributeSetOperationCompleted(object arg) {
            if ((this.deleteAttributeSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteAttributeSetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("setAttributeOptions", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setAttributeOptions([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long setId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string attribute, [System.Xml.Serialization.XmlElementAttribute("options", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] WSAttributeOption[] options) {
            this.Invoke("setAttributeOptions", new object[] {
                        sid,
                        setId,
                        attribute,
                        options});
        }
        
        /// <remarks/>
        public void setAttributeOptionsAsync(string sid, long setId, string attribute, WSAttributeOption[] options) {
            this.setAttributeOptionsAsync(sid, setId, attribute, options, null);
        }
        
        /// <remarks/>
        public void setAttributeOptionsAsync(string sid, long setId, string attribute, WSAttributeOption[] options, object userState) {
            if ((this.setAttributeOptionsOperationCompleted == null)) {
                this.setAttributeOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetAttributeOptionsOperationCompleted);
            }
            this.InvokeAsync("setAttributeOptions", new object[] {
                        sid,
                        setId,
                        attribute,
                        options}, this.setAttributeOptionsOperationCompleted, userState);
        }
        
        private void OnsetAttributeOptionsOperationCompleted(object arg) {
            if ((this.setAttributeOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setAttributeOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("storeAttributeSet", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("setId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long storeAttributeSet([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] WSAttributeSet attributeSet) {
            object[] results = this.Invoke("storeAttributeSet", new object[] {
                        sid,
                        attributeSet});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void storeAttributeSetAsync(string sid, WSAttributeSet attributeSet) {
            this.storeAttributeSetAsync(sid, attributeSet, null);
        }
        
        /// <remarks/>
        public void storeAttributeSetAsync(string sid, WSAttributeSet attributeSet, object userState) {
            if ((this.storeAttributeSetOperationCompleted == null)) {
                this.storeAttributeSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstoreAttributeSetOperationCompleted);
            }
            this.InvokeAsync("storeAttributeSet", new object[] {
                        sid,
                        attributeSet}, this.storeAttributeSetOperationCompleted, userState);
        }
        
        private void OnstoreAttributeSetOperationCompleted(object arg) {
            if ((this.storeAttributeSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.storeAttributeSetCompleted(this, new storeAttributeSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getAttributeOptionsByCategory", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSAttributeOption[] getAttributeOptionsByCategory([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long setId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string attribute, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string category) {
            object[] results = this.Invoke("getAttributeOptionsByCategory", new object[] {
                        sid,
                        setId,
                        attribute,
                        category});
            return ((WSAttributeOption[])(results[0]));
        }
        
        /// <remarks/>
        public void getAttributeOptionsByCategoryAsync(string sid, long setId, string attribute, string category) {
            this.getAttributeOptionsByCategoryAsync(sid, setId, attribute, category, null);
        }
        
        /// <remarks/>
        public void getAttributeOptionsByCategoryAsync(string sid, long setId, string attribute, string category, object userState) {
            if ((this.getAttributeOptionsByCategoryOperationCompleted == null)) {
                this.getAttributeOptionsByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttributeOptionsByCategoryOperationCompleted);
            }
            this.InvokeAsync("getAttributeOptionsByCategory", new object[] {
                        sid,
                        setId,
                        attribute,
                        category}, this.getAttributeOptionsByCategoryOperationCompleted, userState);
        }
        
        private void OngetAttributeOptionsByCategoryOperationCompleted(object arg) {
            if ((this.getAttributeOptionsByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAttributeOptionsByCategoryCompleted(this, new getAttributeOptionsByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("storeTemplate", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("templateId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long storeTemplate([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] WSTemplate template) {
            object[] results = this.Invoke("storeTemplate", new object[] {
                        sid,
                        template});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void storeTemplateAsync(string sid, WSTemplate template) {
            this.storeTemplateAsync(sid, template, null);
        }
        
        /// <remarks/>
        public void storeTemplateAsync(string sid, WSTemplate template, object userState) {
            if ((this.storeTemplateOperationCompleted == null)) {
                this.storeTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstoreTemplateOperationCompleted);
            }
            this.InvokeAsync("storeTemplate", new object[] {
                        sid,
                        template}, this.storeTemplateOperationCompleted, userState);
        }
        
        private void OnstoreTemplateOperationCompleted(object arg) {
            if ((this.storeTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.storeTemplateCompleted(this, new storeTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("deleteTemplate", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void deleteTemplate([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long templateId) {
            this.Invoke("deleteTemplate", new object[] {
                        sid,
                        templateId});
        }
        
        /// <remarks/>
        public void deleteTemplateAsync(string sid, long templateId) {
            this.deleteTemplateAsync(sid, templateId, null);
        }
        
        /// <remarks/>
        public void deleteTemplateAsync(string sid, long templateId, object userState) {
            if ((this.deleteTemplateOperationCompleted == null)) {
                this.deleteTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteTemplateOperationCompleted);
            }
            this.InvokeAsync("deleteTemplate", new object[] {
                        sid,
                        templateId}, this.deleteTemplateOperationCompleted, userState);
        }
        
        private void OndeleteTemplateOperationCompleted(object arg) {
            if ((this.deleteTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("addAttributeOption", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addAttributeOption([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long setId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string attribute, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] WSAttributeOption option) {
            this.Invoke("addAttributeOption", new object[] {
                        sid,
                        setId,
                        attribute,
                        option});
        }
        
        /// <remarks/>
        public void addAttributeOptionAsync(string sid, long setId, string attribute, WSAttributeOption option) {
            this.addAttributeOptionAsync(sid, setId, attribute, option, null);
        }
        
        /// <remarks/>
        public void addAttributeOptionAsync(string sid, long setId, string attribute, WSAttributeOption option, object userState) {
            if ((this.addAttributeOptionOperationCompleted == null)) {
                this.addAttributeOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddAttributeOptionOperationCompleted);
            }
            this.InvokeAsync("addAttributeOption", new object[] {
                        sid,
                        setId,
                        attribute,
                        option}, this.addAttributeOptionOperationCompleted, userState);
        }
        
        private void OnaddAttributeOptionOperationCompleted(object arg) {
            if ((this.addAttributeOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addAttributeOptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getAttributeSetById", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("attributeSet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSAttributeSet getAttributeSetById([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long setId) {
            object[] results = this.Invoke("getAttributeSetById", new object[] {
                        sid,
                        setId});
            return ((WSAttributeSet)(results[0]));
        }
        
        /// <remarks/>
        public void getAttributeSetByIdAsync(string sid, long setId) {
            this.getAttributeSetByIdAsync(sid, setId, null);
        }
        
        /// <remarks/>
        public void getAttributeSetByIdAsync(string sid, long setId, object userState) {
            if ((this.getAttributeSetByIdOperationCompleted == null)) {
                this.getAttributeSetByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttributeSetByIdOperationCompleted);
            }
            this.InvokeAsync("getAttributeSetById", new object[] {
                        sid,
                        setId}, this.getAttributeSetByIdOperationCompleted, userState);
        }
        
        private void OngetAttributeSetByIdOperationCompleted(object arg) {
            if ((this.getAttributeSetByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAttributeSetByIdCompleted(this, new getAttributeSetByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getTemplateById", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("template", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WSTemplate getTemplateById([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long templateId) {
            object[] results = this.Invoke("getTemplateById", new object[] {
                        sid,
                        templateId});
            return ((WSTemplate)(results[0]));
        }
        
        /// <remarks/>
        public void getTemplateByIdAsync(string sid, long templateId) {
            this.getTemplateByIdAsync(sid, templateId, null);
        }
        
        /// <remarks/>
        public void getTemplateByIdAsync(string sid, long templateId, object userState) {
            if ((this.getTemplateByIdOperationCompleted == null)) {
                this.getTemplateByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTemplateByIdOperationCompleted);
            }
            this.InvokeAsync("getTemplateById", new object[] {
                        sid,
                        templateId}, this.getTemplateByIdOperationCompleted, userState);
        }
        
        private void OngetTemplateByIdOperationCompleted(object arg) {
            if ((this.getTemplateByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTemplateByIdCompleted(this, new getTemplateByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("isReadable", RequestNamespace="http://ws.solvivo.com", ResponseNamespace="http://ws.solvivo.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isReadable([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long templateId) {
            object[] results = this.Invoke("isReadable", new object[] {
                        sid,
                        templateId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void isReadableAsync(string sid, long templateId) {
            this.isReadableAsync(sid, templateId, null);
        }
        
        /// <remarks/>
        public void isReadableAsync(string sid, long templateId, object userState) {
            if ((this.isReadableOperationCompleted == null)) {
                this.isReadableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnisReadableOperationCompleted);
            }
            this.InvokeAsync("isReadable", new object[] {
                        sid,
                        templateId}, this.isReadableOperationCompleted, userState);
        }
        
        private void OnisReadableOperationCompleted(object arg) {
            if ((this.isReadableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isReadableCompleted(this, new isReadableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
