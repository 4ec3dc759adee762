/*
 * Drives an external download agent through COM. Installed checks whether its ProgID is registered
 * under HKEY_CLASSES_ROOT. AddTasks queues each photo by late-bound calls and then commits the
 * whole batch once. GetTypeFromProgID is called with throwOnError true, so check Installed before
 * calling AddTasks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace MeldeBex
{
    /// <summary>
    /// 迅雷下载：通过迅雷的COM组件 ThunderAgent.Agent 添加下载任务
    /// </summary>
    public class Helper_Thunder
    {
        #region 成员变量
        private const string PROGID = "ThunderAgent.Agent";
        #endregion

        /// <summary>
        /// 迅雷的COM组件是否已注册
        /// </summary>
        public static bool Installed()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(PROGID))
            {
                return key != null;
            }
        }

        /// <summary>
        /// 把图片交给迅雷下载
        /// </summary>
        public static void AddTasks(List<mod_photo_item> photos)
        {
            object agent = Activator.CreateInstance(Type.GetTypeFromProgID(PROGID, true));
            Type t = agent.GetType();
            foreach (mod_photo_item info in photos)
            {
                // Each task gets the photo URL, the bare file name and the folder with a trailing
                // separator, all split from the full p_filename path.
                t.InvokeMember("AddTask", BindingFlags.InvokeMethod, null, agent,
                    new object[] { info.p_photo, Path.GetFileName(info.p_filename), Path.GetDirectoryName(info.p_filename) + Path.DirectorySeparatorChar });
            }
            t.InvokeMember("CommitTasks", BindingFlags.InvokeMethod, null, agent, null);
        }
    }
}
