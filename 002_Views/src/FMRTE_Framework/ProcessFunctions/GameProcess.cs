/*
 * Holds the state of one attached game process: the Process, a pointer, start and end points, a
 * version description, a file name, an access method, a WSM flag and an optional stream. Apart
 * from StartPoint, every value is set by callers; the class contains no logic of its own.
 */
using GarsaNia.Managers;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.ProcessFunctions
{
    using System;
    using System.Diagnostics;

    public class GameProcess
    {
        private Process process;
        public Process Process
        {
            get { return process; }
            set { process = value; }
        }


        private IntPtr pointer;
        public IntPtr Pointer
        {
            get { return pointer; }
            set { pointer = value; }
        }

        private int endPoint;
        public int EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        /// <summary>
        /// StartPoint has no setter, so 0x400000 is the same for every instance.
        /// </summary>
        private int startPoint = 0x400000;
        public int StartPoint
        {
            get { return startPoint; }
        }

        private string versionDescription;
        public string VersionDescription
        {
            get { return versionDescription; }
            set { versionDescription = value; }
        }

        private string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// accessMethod defaults to Direct. It and fileStream are public fields rather than
        /// properties.
        /// </summary>
        public AccessMethod accessMethod = AccessMethod.Direct;

        private bool isWsm;
        public bool isWSM
        {
            get { return isWsm; }
            set { isWsm = value; }
        }

        public System.IO.Stream fileStream;

    }
}
