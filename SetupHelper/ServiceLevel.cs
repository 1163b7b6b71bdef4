/*
 * Builds a tree of a service and its dependents, giving each node a level equal to the length of
 * the longest dependent chain below it. The static helpers flatten trees into a dictionary keyed
 * by service name and order nodes by level for sorting.
 */
using System.Collections.Generic;
using System.ServiceProcess;

namespace SetupHelper
{
    class ServiceLevel
    {
        public ServiceController ServiceController;
        public int Level;
        public List<ServiceLevel> DependentServiceLevelList;

        /// <summary>
        /// The constructor recurses through DependentServices, so a dependent shared by several
        /// parents is built once per path. For example, if A has dependent B and B has dependent C,
        /// the levels are C=0, B=1 and A=2.
        /// </summary>
        public ServiceLevel(ServiceController svsCtrl)
        {
            DependentServiceLevelList = new List<ServiceLevel>();
            this.ServiceController = svsCtrl;

            this.Level = 0;

            foreach (ServiceController depSvsCtrl in svsCtrl.DependentServices)
            {
                DependentServiceLevelList.Add(new ServiceLevel(depSvsCtrl));
            }

            foreach (ServiceLevel svcLevel in DependentServiceLevelList)
            {
                if (this.Level <= svcLevel.Level)
                {
                    this.Level = svcLevel.Level + 1;
                }
            }
        }

        /// <summary>
        /// The first node seen for a name wins, and its subtree is not walked again when the name
        /// repeats.
        /// </summary>
        public static void PopulateServiceLevelDictionary(Dictionary<string, ServiceLevel> allSvsDict, ServiceLevel svsLevel)
        {
            if (!allSvsDict.ContainsKey(svsLevel.ServiceController.ServiceName))
            {
                allSvsDict.Add(svsLevel.ServiceController.ServiceName, svsLevel);
                foreach (ServiceLevel depSvsLevel in svsLevel.DependentServiceLevelList)
                {
                    PopulateServiceLevelDictionary(allSvsDict, depSvsLevel);
                }
            }
        }

        /// <summary>
        /// Null sorts before non-null. Otherwise nodes are ordered by ascending Level, and equal
        /// levels compare as 0.
        /// </summary>
        public static int Compare(ServiceLevel x, ServiceLevel y)
        {
            if (x == null && y == null)
            {
                return 0;
            }


            if (x == null && y != null)
            {
                return -1;
            }

            if (x != null && y == null)
            {
                return 1;
            }

            if (x.Level == y.Level)
            {
                return 0;
            }

            if (x.Level <= y.Level)
            {
                return -1;
            }

            return 1;
        }
 
    }
}
