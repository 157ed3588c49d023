/*
 * Wraps one policy entry read from a vault. ID, Name and Type come straight from the stored
 * tsmPolicy. SaveToFile exports the policy by server handle, vault ID and policy ID, and turns any
 * error code into a TsmException.
 */
using PoINT.TSM.Base;
using System;

namespace PoINT.TSM
{
    public class Policy
    {
        private IntPtr serverHandle;
        private string vaultId;
        private tsmPolicy policy;

        /// <summary>
        /// Internal, so instances come only from this assembly, which passes in the handle and
        /// vault the policy was read from.
        /// </summary>
        internal Policy(IntPtr serverHandle, string vaultId, tsmPolicy policy)
        {
            this.serverHandle = serverHandle;
            this.vaultId = vaultId;
            this.policy = policy;
        }

        public string ID
        {
            get { return policy.PolicyID; }
        }

        public string Name
        {
            get { return policy.PolicyName; }
        }

        public tsmPolicyType Type
        {
            get { return policy.PolicyType; }
        }

        public void SaveToFile(string fileName)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            AdapterFactory.GetInstance().TsmVaultGetPolicy(IntPtr.Zero, ref err, serverHandle, vaultId, ID, fileName);
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultGetPolicy");
        }
    }
}
