/*
 * Describes a user account identified by name, with a helper that turns a password into an MD5 hex
 * digest.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace StModule.Core
{
    /// <summary>
    /// 用户实体
    /// </summary>
    [Serializable]
    public class User
    {
        /// <param name="id">Id</param>
        /// <param name="name">名称</param>
        /// <param name="password">密码</param>
        /// <param name="roleId">角色Id</param>
        /// <param name="authLevel">权限级别</param>
        /// <param name="dateTime">创建时间 默认时间为now</param>
        public User(int id, string name, string password, int roleId, int authLevel, DateTime? dateTime = null)
        {
            Id = id;
            Name = name;
            Password = password;
            RoleId = roleId;
            AuthLevel = authLevel;
            // The constructor stores password as given; it does not call MD5Encrypt32.
            DateTime = dateTime ?? DateTime.Now;
        }

        public int AuthLevel { get; set; }

        public DateTime DateTime { get; set; }

        /// <summary>
        /// Id can only be set by the constructor.
        /// </summary>
        public int Id { get; private set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public int RoleId { get; set; }
        /// <summary>
        /// Md5加密
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string MD5Encrypt32(string password)
        {
            var md5 = MD5.Create();

            // The text is encoded as UTF-8 before hashing, so a null password throws
            // ArgumentNullException.
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
            StringBuilder sBuilder = new StringBuilder();
            // Each of the 16 hash bytes becomes two uppercase hex digits, giving a 32-character
            // string; byte 0x0A becomes 0A.
            bytes.ToList().ConvertAll(x => x.ToString("X2")).ForEach(x => sBuilder.Append(x));
            return sBuilder.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj is User user)
            {
                // Equality looks only at Name, ignoring case, so Id, password and role do not
                // matter.
                return this.Name.EqualsIgnoreCase(user.Name);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes with the same case-insensitive comparer as Equals; a null Name throws here.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this.Name);
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
