/*
 * Entry point of a WPF program. The static constructor runs two setup calls before Main. Main then
 * derives a base path and a second path under it, tests each through a helper, and stops with a
 * message box if either test fails. After more setup it scans the command-line arguments for one
 * switch and takes one of two branches depending on whether the switch was given. Any exception
 * escaping these steps is shown in a message box and passed to da.p.
 */
using Norvatec.Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Views
{
    internal class Program
    {
        /// <summary>
        /// A static constructor runs once, before Main executes, so both setup calls finish before
        /// any other code in Program runs.
        /// </summary>
        static Program()
        {
            InterpolationAppender.Aaqu();
            mu.Aaqu();
        }

        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                string prefixPath = cj.p(ci.p());
                String gamePath = ck.p(prefixPath, StringTable.Get(11655));

                // A failure in cl.p is caught and ignored, so startup goes on; the checks that
                // follow decide whether to continue.
                try
                {
                    cl.p(prefixPath);
                }
                catch
                {
                }

                // A false result shows a message box and returns from Main before any of the later
                // setup calls run.
                if (cm.p(gamePath) == false)
                {
                    cn.p(StringTable.Get(1806), StringTable.Get(33377), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                cp.p(co.p());

                cq.p(true, false);
                cr.p();
                cs.p(SelfHolder093.p(), StringTable.Get(33383));

                if (ct.p(prefixPath) == false)
                {
                    cn.p(StringTable.Get(33367), StringTable.Get(33377), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                bool hasSwitch = false;
                // Every argument is compared with OrdinalIgnoreCase; one match anywhere in args
                // sets the flag, and further matches change nothing.
                foreach (var path in args)
                {
                    if (StringMatcher.p(path, StringTable.Get(33297), StringComparison.OrdinalIgnoreCase))
                    {
                        hasSwitch = true;
                    }
                }

                cw.p(cv.p());

                // Exactly one branch runs: cx.p when the switch is absent, cy.p when it was given.
                if (hasSwitch == false)
                {
                    cx.p();
                }
                else
                {
                    cy.p();
                }
            }
            catch (Exception ex)
            {
                // Reached by anything thrown in the steps above, including the path setup, so the
                // process ends with a message box instead of an unhandled exception.
                cn.p(ExceptionWrapper.p(ex), StringTable.Get(33309), MessageBoxButton.OK, MessageBoxImage.Hand);
                da.p(SelfHolder093.p(), ex);
            }
        }

        /// <summary>
        /// The object from de.p is handed first to df.p and then to dg.p; both calls receive the
        /// same instance.
        /// </summary>
        static void CheckFiles()
        {
            cs.p(SelfHolder093.p(), StringTable.Get(40189));

            MainApplication2 info = de.p();
            df.p(info);
            dg.p(info);
        }

        static void RestoreConfigs()
        {
            MainApplication info = dh.p();
            di.p(info);
            dg.p(info);
        }

        /// <summary>
        /// TryRemoveFile, RegisterKnownTypes and ContainsMatchingFiles catch their own exceptions
        /// and report them as false instead of throwing; callers reach the methods through the
        /// shared Instance.
        /// </summary>
        internal sealed class FileOperations
        {
            public static readonly FileOperations Instance = new FileOperations();

            /// <summary>
            /// Returns true when the file was absent to begin with or is gone after the removal
            /// steps; it returns false when the file remains or any step throws.
            /// </summary>
            internal bool TryRemoveFile(string directory, string fileName)
            {
                bool result;
                try
                {
                    string path = ck.p(directory, fileName);

                    if (FileExistenceChecker.p(path))
                    {
                        FileInfo fileInfo = dl.p(path);
                        dm.p(fileInfo, false);
                        dn.p(fileInfo);
                        dp.p(path);
                        // Existence is checked again so the result reflects the file's actual
                        // state after the removal steps.
                        result = FileExistenceChecker.p(path) == false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                catch
                {
                    result = false;
                }
                return result;
            }

            internal bool RegisterKnownTypes()
            {
                bool result;
                try
                {
                    HashSet<string> impFiles = SetFactory.p();
                    // Each of the three types is turned into one string through the same call
                    // chain from its type handle.
                    SetAdder.p(impFiles, ValueUnwrapper2.p(du.p(dt.p(ds.p(dr.p(TypeHandleResolver.p(typeof(global::Ab).TypeHandle)))))));
                    SetAdder.p(impFiles, ValueUnwrapper2.p(du.p(dt.p(ds.p(dr.p(TypeHandleResolver.p(typeof(Player).TypeHandle)))))));
                    SetAdder.p(impFiles, ValueUnwrapper2.p(du.p(dt.p(ds.p(dr.p(TypeHandleResolver.p(typeof(GameHost).TypeHandle)))))));

                    // Because the HashSet keeps only one copy of equal strings, three identical
                    // values leave a single entry; the result is true only when dx.p of the set
                    // returns 1.
                    result = dx.p(impFiles) == 1;
                    if (result == false)
                    {
                        dy.p(SelfHolder093.p(), StringTable.Get(11356));
                    }
                }
                catch (Exception ex)
                {
                    dy.p(SelfHolder093.p(), NameFormatter.p(StringTable.Get(12157), ExceptionWrapper.p(ex)));
                    result = false;
                }
                return result;
            }

            internal bool IsSupportedFile(string path) => eb.p(path);

            /// <summary>
            /// Returns true only when no FileInfo from ed.p matches either of the two table names;
            /// the first match logs through dy.p and returns false, and any exception does the
            /// same.
            /// </summary>
            internal bool ContainsMatchingFiles(string directoryPath)
            {
                try
                {
                    HashSet<string> fileNames = SetFactory.p();
                    SetAdder.p(fileNames, StringTable.Get(13680));
                    SetAdder.p(fileNames, StringTable.Get(13665));

                    DirectoryInfo directory = ec.p(directoryPath);
                    FileInfo[] fileInfos = ed.p(directory);
                    for (int i = 0; i < fileInfos.Length; i++)
                    {
                        FileInfo file = fileInfos[i];

                        // A new NameMatcher for each file holds that file's value from ef.p, so
                        // Enumerable.Any can test every name in the set with a single-argument
                        // predicate.
                        NameMatcher matcher = new NameMatcher();
                        matcher.Target = ef.p(file);
                        bool exists = Enumerable.Any(fileNames, new Func<string, bool>(matcher.MatchesTarget));
                        if (exists)
                        {
                            dy.p(SelfHolder093.p(), StringTable.Get(4321));
                            return false;
                        }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    dy.p(SelfHolder093.p(), NameFormatter.p(StringTable.Get(4131), ExceptionWrapper.p(ex)));
                    return false;
                }
            }
        }

    /// <summary>
    /// Carries one Target string; MatchesTarget passes Target and each candidate to eg.p with
    /// OrdinalIgnoreCase.
    /// </summary>
    private sealed class NameMatcher
    {
        public string Target;
        public NameMatcher()
        {
        }

        internal bool MatchesTarget(string name)
        {
            return eg.p(this.Target, name, StringComparison.OrdinalIgnoreCase);
        }

    }
    }
}
