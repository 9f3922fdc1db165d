/*
 * Filters a list of tree nodes by typed text on a background thread and refills a TreeView with
 * the matches. Each new search object marks itself as the latest and starts its own thread. A
 * shared static lock runs searches one at a time, and a search that is no longer the latest when
 * it gets the lock does nothing. All changes to the tree go through Invoke on the control's
 * thread.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace MovieDatabaseTest
{
    class searchAndDisplay
    {
        
        public System.Threading.Thread t;
        private String strTyped;
        TreeView treeView1;
        /// <summary>
        /// ar and arName are read by the same index: ar[i] is a TreeNode and arName[i] is its name.
        /// </summary>
        ArrayList ar;
        ArrayList arName;

        public searchAndDisplay(String str, TreeView treeView1, ArrayList ar, ArrayList arName)
        {
            strTyped = str.ToLower();
            this.treeView1 = treeView1;
            this.ar = ar;
            this.arName = arName;

            // Filtering starts on a new thread as soon as the object is built; only the latest
            // search fills the tree.
            latest = this;
            t = new System.Threading.Thread(new System.Threading.ThreadStart(Run));

            t.Start();
        }

        //To make sure that all never clashes
        private static Object theLock = new Object();
        /// <summary>
        /// This holds the most recently constructed search, so superseded searches skip their work
        /// in Run.
        /// </summary>
        private static searchAndDisplay latest;


        private void Run()
        {
            lock (theLock)
            {
                if (latest != this) return;
                if (strTyped.Length > 0)
                {
                    treeView1.Invoke((MethodInvoker)delegate { treeView1.Nodes.Clear(); });

                    for (int i = 0; i < ar.Count; i++)
                    {
                        TreeNode tn = (TreeNode)ar[i];
                        string itemName = (string)arName[i];
                        itemName = itemName.ToLower();
                        //Search only in the first layer. Handle the space characters
                        String[] strArray = strTyped.Split(' ');
                        int flag = 0;
                        for (int j = 0; j < strArray.Length; j++)
                        {
                            if (itemName.IndexOf(strArray[j]) <= -1)
                            {
                                // The first missing term rules the item out; a flag of 0 means
                                // every term matched.
                                flag = 1;
                                break;
                            }
                        }

                        if (flag == 0) treeView1.Invoke((MethodInvoker)delegate { treeView1.Nodes.Add(tn); });

                    }
                }
                else 
                {
                    // With empty text, every node is shown without filtering.
                    treeView1.Invoke((MethodInvoker)delegate { treeView1.Nodes.Clear(); });

                   for (int i = 0; i < ar.Count; i++)
                    {
                        TreeNode tn = (TreeNode)ar[i];
                        treeView1.Invoke((MethodInvoker)delegate { treeView1.Nodes.Add(tn); });

                    }
                }
            }
        }
    }
}
