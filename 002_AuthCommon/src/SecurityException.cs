/*
 * Carries an Enums.ExceptionType and a Persian user-facing text chosen by that type. Message and
 * ToString both return only that text, so neither shows the base message passed to Exception or
 * the stack trace. The two-argument constructor appends the extra text to both the base message
 * and the Persian text.
 */
using System;

namespace AuthCommon
{
    public class SecurityException : System.Exception
    {
        public Enums.ExceptionType Type { get; set; }
        public string FarsiMessage { get; set; }

        public SecurityException(Enums.ExceptionType type)
            : base("Error:Security Exeption.")
        {
            Type = type;
            createMessage(type);
        }

        /// <summary>
        /// createMessage has to run before the append, because it overwrites FarsiMessage.
        /// </summary>
        public SecurityException(Enums.ExceptionType type, string additionalMessege)
            :base("Error:Security Exeption."+additionalMessege)
        {
            Type = type;
            createMessage(type);
            FarsiMessage = FarsiMessage + " " + additionalMessege;
        }

        public override string ToString()
        {
            return FarsiMessage;
        }

        public override string Message
        {
            get
            {
                return FarsiMessage;
            }
        }

        /// <summary>
        /// Maps each handled type to a fixed Persian text; any other value gets a generic text.
        /// </summary>
        private void createMessage(Enums.ExceptionType type)
        {
            switch (type)
            {
                case Enums.ExceptionType.UserNotFound:
                    FarsiMessage = "کاربر مورد نظر یافت نشد";
                    break;
                case Enums.ExceptionType.IncorrectPassword:
                    FarsiMessage = "رمز وارد شده صحیح نمی باشد";
                    break;
                case Enums.ExceptionType.IncorrectUsernameOrPassword:
                    FarsiMessage = "نام کاربری/ رمز وارد شده صحیح نمی باشد";
                    break;
                case Enums.ExceptionType.InvalidToken:
                    FarsiMessage = "کلید معتبر نمی باشد";
                    break;
                case Enums.ExceptionType.ChangePasswordFormat:
                    FarsiMessage = "خطا در تغییر فرمت پسورد";
                    break;
                case Enums.ExceptionType.CreateUserError:
                    FarsiMessage = "خطا در ایجاد کاربر";
                    break;
                default:
                    FarsiMessage = "خطای امنیتی نا مشخص";
                    break;
            }
        }
    }
}
