namespace QUANETIX.BT.Common.mobileAuth.response.axb
{
    /// <summary>安心签 login data.</summary>
    public class QueryLoginData
    {
    }
}

namespace QUANETIX.BT.Common.mobileAuth.response.eqianbao
{
    /// <summary>e签宝 login task data.</summary>
    public class QueryLoginTaskData
    {
    }

    /// <summary>One key that e签宝 decrypted from a digital envelope.</summary>
    public class SymmetricKey
    {
        public string decryptStr { get; set; }
    }
}

namespace QUANETIX.BT.Common.mobileAuth.response.sasd
{
    /// <summary>Dynamic-password login task result.</summary>
    public class TaskResultData4Sasd
    {
    }
}

namespace QUANETIX.BT.Common.mobileAuth.response.caShare
{
    /// <summary>Shared-certificate (共享签证书) login task result.</summary>
    public class LoginTaskResultData
    {
    }
}
