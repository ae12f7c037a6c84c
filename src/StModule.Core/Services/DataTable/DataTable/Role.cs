/*
 * Describes a user role whose identity is its name, compared without regard to case.
 */
using System;

namespace StModule.Core
{
    /// <summary>
    /// 角色模块
    /// </summary>
    [Serializable]
    public class Role
    {
        /// <param name="id">Id</param>
        /// <param name="name">名称</param>
        /// <param name="description">描述</param>
        /// <param name="auth">权限</param>
        /// <param name="dateTime">创建时间 默认时间为now</param>
        public Role(int id, string name, string description, string auth, DateTime? dateTime = null)
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.Auth = auth;
            // A null dateTime stamps the role with the local time at construction.
            this.DateTime = dateTime ?? DateTime.Now;
        }

        public int Id { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        public string Auth { get; set; }

        public DateTime DateTime { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is Role role)
            {
                // Id, Description and Auth are ignored: roles named "Admin" and "admin" are equal
                // even with different ids.
                return this.Name.EqualsIgnoreCase(role.Name);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive rule as Equals so equal roles share a hash; Name must
            // be non-null here, since the comparer throws on null.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this.Name);
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
