/*
 * Holds static, process-wide state for the add-in: the logged-in user, the current report table,
 * the Excel application and an AutoMapper mapper.
 */
using TalneTor.Entity;

using AutoMapper;

namespace TalneTor
{
    /// <summary>
    /// 存储全局变量等信息
    /// </summary>
    public class GlobalHelper
    {
        /// <summary>
        /// 当前登录的用户信息
        /// </summary>
        public static User LoginUser = null;
        /// <summary>
        /// 当前报表展示数据对象
        /// </summary>
        public static TableInfo TableInfo = null;

        /// <summary>
        /// ExcelObject源对象映射
        /// </summary>
        public static Mapper Mapper = null;

        /// <summary>
        /// Excel应用程序对象
        /// </summary>
        public static Microsoft.Office.Interop.Excel.Application ExcelApp = null;


        /// <summary>
        /// Builds the mapper, configured only for Element to LevelElement, before any member of the
        /// class is first used.
        /// </summary>
        static GlobalHelper() {
            var config = new MapperConfiguration(cfg => {
                cfg.CreateMap<Element, LevelElement>();
            });
            Mapper = new Mapper(config);
        }
    }
}
