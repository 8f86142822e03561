/*
 * Forwards each received chunk, with its valid length, to ReceiveDataAction, and returns true so
 * that Unity keeps the download going.
 */
using UnityEngine;
using UnityEngine.Networking;
using ElviLix;

namespace ElviLix
{
    class PatchDownloadHandler : DownloadHandlerScript
    {
        public System.Action<byte[], int> ReceiveDataAction;
        public PatchDownloadHandler(byte[] bytes) : base(bytes) { }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            ReceiveDataAction.Invoke(data, dataLength);
            return true;
        }
    }

}
