/*
 * Holds state for the service stop and start workers. ProgressInfo packages one progress update
 * for the form. ServicesUpdatingInfo carries the service list, the ini key name, the progress form
 * and the synchronization context that the worker uses to reach the form.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;

namespace SetupHelper
{
    class ProgressInfo
    {
        public SetupHelper.Forms.FrmProgressBar Form;
        public int Value;
        public string Message;

        public ProgressInfo(int value, string message, SetupHelper.Forms.FrmProgressBar form)
        {
            this.Value = value;
            this.Message = message;
            this.Form = form;
        }
    }

    class ServicesUpdatingInfo
    {
        public SetupHelper.Forms.FrmProgressBar progressForm;
        public List<ServiceController> scList;
        public string svsKeyName; 
        public SynchronizationContext synContext;

        public ServicesUpdatingInfo(List<ServiceController> svsCtrlList, string formText, string title, string subTitle)
        {
            scList = svsCtrlList;
            // The bar range is 0 to Count, which matches the final update the workers send with
            // Value equal to Count.
            progressForm = new SetupHelper.Forms.FrmProgressBar(formText, title, subTitle, 0, scList.Count);
            // Captured on the constructing thread, so the object must be built on the UI thread
            // for the workers' Send calls to reach the form.
            synContext = SynchronizationContext.Current;
        }
    }
}
