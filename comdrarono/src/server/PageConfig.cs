/*
 * Holds page forwards: one default PageForwards and a table of named ones, all static and shared.
 * getPageForward looks up a forward by name, either in the default set or in a named set, and
 * returns its Path.
 */
using System;
using System.Collections;
using com.drarono.server.config;

namespace com.drarono.server
{
    internal class PageConfig
	{
        /// <summary>
        /// Default set, used by the single-argument getPageForward.
        /// </summary>
        private static PageForwards soPageForwards = new PageForwards();
        private static System.Collections.Hashtable soPageForwardses = new Hashtable();
		
        public static PageForwards Forwards
        {
            set
            {
                soPageForwards = value;
            }

            get
            {
                return soPageForwards;
            }

        }

        public static Hashtable Forwardses
        {
            set
            {
                soPageForwardses = value;
            }

            get
            {
                return soPageForwardses;
            }
        }

        /// <summary>
        /// A null key, null forwards or a name already present is ignored, so the first set
        /// registered under a name stays.
        /// </summary>
        public static void addForwards(System.String key, PageForwards poPageForwards)
        {
            try
            {
                if ((key != null) && (poPageForwards != null) && (!soPageForwardses.ContainsKey(key)))
                {
                    soPageForwardses.Add(key, poPageForwards);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only name throws; otherwise the entry is cast to PageForward
        /// and its Path returned.
        /// </summary>
        public static System.String getPageForward(System.String forwardName)
        {
            if (forwardName != null && forwardName.Trim().Length != 0)
            {
                return ((PageForward)soPageForwards.Forwards[forwardName]).Path;
            }
            else
                throw new System.Exception("「" + forwardName + "」ページフォワードは空値です。");
        }
        /// <summary>
        /// A blank name of either kind, or a set name that is not registered, throws; otherwise the
        /// forward is cast to PageForward and its Path returned.
        /// </summary>
        public static System.String getPageForward(System.String forwardsName, System.String forwardName)
        {
            if (forwardsName != null && forwardsName.Trim().Length != 0 && forwardName != null && forwardName.Trim().Length != 0)
            {
                PageForwards pf = (PageForwards)soPageForwardses[forwardsName];
                if (pf != null)
                {
                    return ((PageForward)pf.Forwards[forwardName]).Path;
                }
                else
                    throw new System.Exception("「" + forwardsName + "." + forwardName + "」ページフォワードズは空値です。");
            }
            else
                throw new System.Exception("「" + forwardsName + "." + forwardName + "」ページフォワードは空値です。");
        }
    }
}
