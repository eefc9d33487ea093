namespace DataPopulation.wsResource {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ResourceSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/")]
    public partial class Resource : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/ReadResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResourceDataSet ReadResources(string xmlFilter, bool autoCheckOut) {
            object[] results = this.Invoke("ReadResources", new object[] {
                        xmlFilter,
                        autoCheckOut});
            return ((ResourceDataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/CheckOutResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckOutResources(System.Guid[] resourceUids) {
            this.Invoke("CheckOutResources", new object[] {
                        resourceUids});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/DeleteResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteResources(System.Guid[] resourceUids, string deleteComment) {
            this.Invoke("DeleteResources", new object[] {
                        resourceUids,
                        deleteComment});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Resource/CheckInResources", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckInResources(System.Guid[] resourceUids, bool force) {
            this.Invoke("CheckInResources", new object[] {
                        resourceUids,
                        force});
        }
    }
    
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ResourceDataSet : System.Data.DataSet {
        
        private ResourcesDataTable tableResources;
        
        public ResourceDataSet() {
            this.DataSetName = "ResourceDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ResourceDataSet/";
            this.tableResources = new ResourcesDataTable();
            base.Tables.Add(this.tableResources);
        }
        
        public ResourcesDataTable Resources {
            get {
                return this.tableResources;
            }
        }
        
        public partial class ResourcesDataTable : System.Data.DataTable {
            
            private System.Data.DataColumn columnRES_UID;
            
            private System.Data.DataColumn columnRES_NAME;
            
            public ResourcesDataTable() {
                this.TableName = "Resources";
                this.columnRES_UID = new System.Data.DataColumn("RES_UID", typeof(System.Guid));
                base.Columns.Add(this.columnRES_UID);
                this.columnRES_NAME = new System.Data.DataColumn("RES_NAME", typeof(string));
                base.Columns.Add(this.columnRES_NAME);
            }
            
            public System.Data.DataColumn RES_UIDColumn {
                get {
                    return this.columnRES_UID;
                }
            }
            
            public System.Data.DataColumn RES_NAMEColumn {
                get {
                    return this.columnRES_NAME;
                }
            }
            
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new ResourcesRow(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(ResourcesRow);
            }
        }
        
        public partial class ResourcesRow : System.Data.DataRow {
            
            private ResourcesDataTable tableResources;
            
            internal ResourcesRow(System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableResources = ((ResourcesDataTable)(this.Table));
            }
            
            public System.Guid RES_UID {
                get {
                    return ((System.Guid)(this[this.tableResources.RES_UIDColumn]));
                }
            }
            
            public string RES_NAME {
                get {
                    return ((string)(this[this.tableResources.RES_NAMEColumn]));
                }
            }
        }
    }
    
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ResourceAssignmentDataSet : System.Data.DataSet {
    }
    
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ResourceAuthorizationDataSet : System.Data.DataSet {
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class ReadResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceDataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class ReadResourceAvailabilityForGridCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadResourceAvailabilityForGridCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class ReadResourceAssignmentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadResourceAssignmentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceAssignmentDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceAssignmentDataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class GetResourceUidsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetResourceUidsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid[])(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class CreateResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CreateResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceDataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class UpdateResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceDataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class ReadUserListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadUserListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceDataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class GetCurrentUserUidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCurrentUserUidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class ReadResourceAuthorizationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadResourceAuthorizationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceAuthorizationDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceAuthorizationDataSet)(this.results[0]));
            }
        }
    }
    
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public partial class ReadResourceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadResourceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DataPopulation.wsResource.ResourceDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataPopulation.wsResource.ResourceDataSet)(this.results[0]));
            }
        }
    }
}
