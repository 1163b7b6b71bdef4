using Valraria.Data;
using System.Web;
using System.Web.SessionState;
using System.Collections;

namespace Valraria.Employee
{
    /// <summary>
    /// Holds the data for a specific appointment for the current user
    /// </summary>
    public class ActionAppointmentData
    {
        /// <summary>
        /// Key under which the manager files this data in its session table.
        /// </summary>
        public string AppointmentKey;
        public UdfDefinition Product;
        public UdfDefinition Category;
        public string Description;

        public ActionAppointmentData(string Key)
        {
            this.AppointmentKey = Key;
        }

        /// <summary>
        /// Sets the UserInt flag for related UDFs
        /// </summary>
        /// <param name="Flag">The flag to be set</param>
        public void SetFlagForUdfs(int Flag)
        {
            SetFlagForUdf(this.Product, Flag);
            SetFlagForUdf(this.Category, Flag);
        }

        private void SetFlagForUdf(UdfDefinition Udf, int Flag)
        {
            if (Udf != null)
            {
                // The flag is ORed in, so bits already set in UserInt are kept; a missing Product
                // or Category is skipped.
                Udf.UserInt |= Flag;
            }
        }
    }
    
    
    /// <summary>
    /// Wraps the logic to saving and retreiving ActionAppointmentData instances from the session
    /// </summary>
    public class ActionAppointmentDataManager
    {
        /// <summary>
        /// Every manager on one session shares this key and so the same table.
        /// </summary>
        private const string SessionID = "ActionAppointmentDataManager!_Data";
        private HttpSessionState Session;
        Hashtable __thisInstanceData;
        
        /// <summary>
        /// The table is read from the session once per instance and cached; a later replacement of
        /// the session entry by another instance is not seen here.
        /// </summary>
        private Hashtable Data
        {
            get
            {
                if (this.__thisInstanceData == null)
                {
                    if (this.Session[SessionID] == null)
                    {
                        this.__thisInstanceData = new Hashtable();
                    }
                    else
                    {
                        this.__thisInstanceData = (Hashtable)this.Session[SessionID];
                    }
                }
                return this.__thisInstanceData;
            }
            set
            {
                this.__thisInstanceData = value;
                // Writing through the setter also puts the table back into the session, which
                // Clear and Store rely on.
                this.Session[SessionID] = this.__thisInstanceData;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">The Window.Session object</param>
        public ActionAppointmentDataManager(HttpSessionState session)
        {
            this.Session = session;
        }


        /// <summary>
        /// Clears the contents
        /// </summary>
        public void Clear()
        {
            this.Data = new Hashtable();
        }


        /// <summary>
        /// Saves the information in an ActionAppointmentData object for a particular appointment key
        /// </summary>
        public void Store(ActionAppointmentData data)
        {
            this.Store(data.AppointmentKey, data.Product, data.Category, data.Description);
        }


        /// <summary>
        /// Saves the information given for a particular appointment key
        /// </summary>
        public void Store(string AppointmentKey, UdfDefinition Product, UdfDefinition Category)
        {
            this.Store(AppointmentKey, Product, Category, null);
        }


        /// <summary>
        /// Saves the information given for a particular appointment key
        /// </summary>
        public void Store(string AppointmentKey, UdfDefinition Product, UdfDefinition Category, string Description)
        {
            // Taken before Retrieve so both work on the same cached table.
            Hashtable ht = this.Data;

            // Find the ActionAppointmentData for the AppointmentKey given
            ActionAppointmentData data = this.Retrieve(AppointmentKey);
            if (data == null)
            {
                data = new ActionAppointmentData(AppointmentKey);
            }

            // Update the values of the data
            data.Product = Product;
            data.Category = Category;
            // A null description leaves any earlier one in place, so the three-argument Store
            // never wipes it.
            if (Description != null)
            {
                data.Description = Description;
            }

            // Store it in the Hash table
            if (ht.ContainsKey(AppointmentKey))
            {
                ht[AppointmentKey] = data;
            }
            else
            {
                ht.Add(AppointmentKey, data);
            }
            // Reassigns the same table to make sure the session holds it even when it was newly
            // created by the getter.
            this.Data = ht;
        }


        /// <summary>
        /// Gets the saved ActionAppointmentData object for a particular appointment key
        /// </summary>
        public ActionAppointmentData Retrieve(string AppointmentKey)
        {
            Hashtable ht = this.Data;

            if (ht.ContainsKey(AppointmentKey))
            {
                return (ActionAppointmentData)ht[AppointmentKey];
            }

            // Null means nothing is stored for this key, not an empty entry.
            return null;
        }


        /// <summary>
        /// Sets the UserInt flag for all the related UDFs
        /// </summary>
        public void SetFlagForUdfs(int Flag)
        {
            Hashtable ht = this.Data;

            foreach (ActionAppointmentData data in ht.Values)
            {
                // Changes the UdfDefinition objects held in the session, so later readers of the
                // same objects see the new flag.
                data.SetFlagForUdfs(Flag);
                }
        }
    }
}
