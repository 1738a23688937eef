/*
 * Result of a password check: Value holds the bytes the check yields and IsPassword whether the
 * stored U entry matched. UserPassword and OwnerPassword add nothing but their type, which marks
 * the check that produced them.
 */
namespace C1.PdfImport
{
    internal class Password
    {
        byte[] _value;
        bool _isPassword;

        public byte[] Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public bool IsPassword
        {
            get
            {
                return _isPassword;
            }
            set
            {
                _isPassword = value;
            }
        }
    }

    internal class UserPassword : Password
    {
    }

    internal class OwnerPassword : Password
    {
    }
}
