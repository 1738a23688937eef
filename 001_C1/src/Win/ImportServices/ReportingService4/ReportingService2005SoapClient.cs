/*
 * Client wrappers for remote model operations on a WCF ClientBase. Each operation has a
 * synchronous call, a Begin/End pair and an event-based Async method. The public methods pack
 * arguments into a request object and call the explicit interface member, which forwards to
 * base.Channel. They then split the response into an out Warnings array and a returned
 * ServerInfoHeader. For the event-based path, InvokeAsync passes the argument array to an OnBegin
 * helper, passes the IAsyncResult to an OnEnd helper that packs the results, and posts those
 * results to a completion handler. Warning 1591 is suppressed because these members carry no XML
 * documentation.
 */
#pragma warning disable 1591

namespace C1.Win.ImportServices.ReportingService4 {
    
    
    public partial class ReportingService2005SoapClient : System.ServiceModel.ClientBase<ReportingService2005Soap>, ReportingService2005Soap {
        
        /// <summary>
        /// Creates the three delegates the first time they are needed and caches them in fields, so
        /// later calls reuse them. The order of the five arguments in the array is the order
        /// InvokeAsync later hands to the begin delegate as inValues.
        /// </summary>
        public void GenerateModelAsync(BatchHeader BatchHeader, string DataSource, string Model, string Parent, Property[] Properties, object userState) {
            if ((this.onBeginGenerateModelDelegate == null)) {
                this.onBeginGenerateModelDelegate = new System.ServiceModel.ClientBase<ReportingService2005Soap>.BeginOperationDelegate(this.OnBeginGenerateModel);
            }
            if ((this.onEndGenerateModelDelegate == null)) {
                this.onEndGenerateModelDelegate = new System.ServiceModel.ClientBase<ReportingService2005Soap>.EndOperationDelegate(this.OnEndGenerateModel);
            }
            if ((this.onGenerateModelCompletedDelegate == null)) {
                this.onGenerateModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGenerateModelCompleted);
            }
            // InvokeAsync starts the call and returns at once. The begin delegate, the end
            // delegate and the completion callback then run in that order.
            base.InvokeAsync(this.onBeginGenerateModelDelegate, new object[] {
                        BatchHeader,
                        DataSource,
                        Model,
                        Parent,
                        Properties}, this.onEndGenerateModelDelegate, this.onGenerateModelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit implementation that forwards the request object to the channel without changing
        /// it. Public callers reach it only through the typed overloads below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegenerateModelResponse ReportingService2005Soap.RegenerateModel(RegenerateModelRequest request) {
            return base.Channel.RegenerateModel(request);
        }
        
        /// <summary>
        /// Sends BatchHeader and Model in one request. Warnings comes back as an out value, and the
        /// server header is the return value.
        /// </summary>
        public ServerInfoHeader RegenerateModel(BatchHeader BatchHeader, string Model, out Warning[] Warnings) {
            RegenerateModelRequest inValue = new RegenerateModelRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Model = Model;
            // The cast to the interface is needed because the request-based member is an explicit
            // implementation, and an explicit member can only be reached through the interface
            // type.
            RegenerateModelResponse retVal = ((ReportingService2005Soap)(this)).RegenerateModel(inValue);
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginRegenerateModel(RegenerateModelRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegenerateModel(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the same request as the synchronous call but only starts it. The result must
        /// later be passed to EndRegenerateModel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegenerateModel(BatchHeader BatchHeader, string Model, System.AsyncCallback callback, object asyncState) {
            RegenerateModelRequest inValue = new RegenerateModelRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Model = Model;
            return ((ReportingService2005Soap)(this)).BeginRegenerateModel(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegenerateModelResponse ReportingService2005Soap.EndRegenerateModel(System.IAsyncResult result) {
            return base.Channel.EndRegenerateModel(result);
        }
        
        /// <summary>
        /// Completes a call started by BeginRegenerateModel and unpacks the response the same way
        /// the synchronous call does.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndRegenerateModel(System.IAsyncResult result, out Warning[] Warnings) {
            RegenerateModelResponse retVal = ((ReportingService2005Soap)(this)).EndRegenerateModel(result);
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }
        
        private System.IAsyncResult OnBeginRegenerateModel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Model = ((string)(inValues[1]));
            return this.BeginRegenerateModel(BatchHeader, Model, callback, asyncState);
        }
        
        /// <summary>
        /// Returns { Warnings, ServerInfoHeader }. This array becomes e.Results, which
        /// RegenerateModelCompletedEventArgs reads by position.
        /// </summary>
        private object[] OnEndRegenerateModel(System.IAsyncResult result) {
            Warning[] Warnings1 = this.GetDefaultValueForInitialization<Warning[]>();
            ServerInfoHeader retVal = this.EndRegenerateModel(result, out Warnings1);
            return new object[] {
                    Warnings1,
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback back through the synchronization context that was
        /// current when the call started. The state argument holds the results, the error, the
        /// cancelled flag and the userState.
        /// </summary>
        private void OnRegenerateModelCompleted(object state) {
            // If aft is null the completion is dropped, including any error, so a caller who
            // attaches no handler never learns of a failure.
            if ((this.aft != null)) {
                System.ServiceModel.ClientBase<ReportingService2005Soap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportingService2005Soap>.InvokeAsyncCompletedEventArgs)(state));
                this.aft(this, new RegenerateModelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, which gives up the means of telling apart several overlapping
        /// calls when they complete.
        /// </summary>
        public void RegenerateModelAsync(BatchHeader BatchHeader, string Model) {
            this.RegenerateModelAsync(BatchHeader, Model, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate caching as GenerateModelAsync. The argument array must keep
        /// BatchHeader first and Model second for OnBeginRegenerateModel.
        /// </summary>
        public void RegenerateModelAsync(BatchHeader BatchHeader, string Model, object userState) {
            if ((this.onBeginRegenerateModelDelegate == null)) {
                this.onBeginRegenerateModelDelegate = new System.ServiceModel.ClientBase<ReportingService2005Soap>.BeginOperationDelegate(this.OnBeginRegenerateModel);
            }
            if ((this.onEndRegenerateModelDelegate == null)) {
                this.onEndRegenerateModelDelegate = new System.ServiceModel.ClientBase<ReportingService2005Soap>.EndOperationDelegate(this.OnEndRegenerateModel);
            }
            if ((this.onRegenerateModelCompletedDelegate == null)) {
                this.onRegenerateModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegenerateModelCompleted);
            }
            base.InvokeAsync(this.onBeginRegenerateModelDelegate, new object[] {
                        BatchHeader,
                        Model}, this.onEndRegenerateModelDelegate, this.onRegenerateModelCompletedDelegate, userState);
        }
    }
}

#pragma warning restore 1591
