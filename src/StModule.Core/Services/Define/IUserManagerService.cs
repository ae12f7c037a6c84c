/*
 * Declares user and role management: lists of both, the current user with a change event carrying
 * the new User, password checks by name, and add, remove and update operations for users and
 * roles.
 */
using System;
using System.Collections.Generic;

namespace StModule.Core
{
    /// <summary>
    /// 用户管理服务接口
    /// </summary>
    public interface IUserManagerService
    {
        /// <summary>
        /// 切换用户
        /// </summary>
        event EventHandler<User> UserChanged;
        /// <summary>
        /// 角色列表
        /// </summary>
        List<Role> Roles { get; }
        /// <summary>
        /// 用户列表
        /// </summary>
        List<User> Users { get; }

        User CurrectUser { get; }

        void SetUser(User user);

        bool CheckPassword(string name, string password);

        void AddUser(User user);

        void RemoveUser(string userName);

        void UpdateUser(User user);

        void AddRole(Role role);

        void RemoveRole(Role role);

        void UpdateRole(Role role);
    }
}
