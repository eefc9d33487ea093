namespace DataPopulation.wsProject {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProjectSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/Project/")]
    public partial class Project : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Project/ReadProjectStatus", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectDataSet ReadProjectStatus(System.Guid projGuid, DataStoreEnum dataStore, string projName, int projType) {
            object[] results = this.Invoke("ReadProjectStatus", new object[] {
                        projGuid,
                        dataStore,
                        projName,
                        projType});
            return ((ProjectDataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Project/QueueDeleteProjects", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void QueueDeleteProjects(System.Guid jobUid, bool deleteWSSSite, System.Guid[] projectUids, bool deleteAllVersions) {
            this.Invoke("QueueDeleteProjects", new object[] {
                        jobUid,
                        deleteWSSSite,
                        projectUids,
                        deleteAllVersions});
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/Project/")]
    public enum DataStoreEnum {
        
        WorkingStore,
    }
    
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ProjectDataSet : System.Data.DataSet {
        
        private ProjectDataTable tableProject;
        
        public ProjectDataSet() {
            this.DataSetName = "ProjectDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ProjectDataSet/";
            this.tableProject = new ProjectDataTable();
            base.Tables.Add(this.tableProject);
        }
        
        public ProjectDataTable Project {
            get {
                return this.tableProject;
            }
        }
        
        public partial class ProjectDataTable : System.Data.DataTable {
            
            private System.Data.DataColumn columnPROJ_UID;
            
            private System.Data.DataColumn columnPROJ_NAME;
            
            public ProjectDataTable() {
                this.TableName = "Project";
                this.columnPROJ_UID = new System.Data.DataColumn("PROJ_UID", typeof(System.Guid));
                base.Columns.Add(this.columnPROJ_UID);
                this.columnPROJ_NAME = new System.Data.DataColumn("PROJ_NAME", typeof(string));
                base.Columns.Add(this.columnPROJ_NAME);
            }
            
            public System.Data.DataColumn PROJ_UIDColumn {
                get {
                    return this.columnPROJ_UID;
                }
            }
            
            public System.Data.DataColumn PROJ_NAMEColumn {
                get {
                    return this.columnPROJ_NAME;
                }
            }
            
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new ProjectRow(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(ProjectRow);
            }
        }
        
        public partial class ProjectRow : System.Data.DataRow {
            
            private ProjectDataTable tableProject;
            
            internal ProjectRow(System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProject = ((ProjectDataTable)(this.Table));
            }
            
            public System.Guid PROJ_UID {
                get {
                    return ((System.Guid)(this[this.tableProject.PROJ_UIDColumn]));
                }
            }
            
            public string PROJ_NAME {
                get {
                    return ((string)(this[this.tableProject.PROJ_NAMEColumn]));
                }
            }
        }
    }
}
