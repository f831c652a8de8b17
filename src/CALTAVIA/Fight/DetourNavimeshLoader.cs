/*
 * Loads a scene's Detour navigation mesh from the file mapped to a scene name. It returns null
 * when the name is empty, when the file is missing or when parsing fails, and logs each failure.
 */
using UnityEngine;
using CALTAVIA.Navigation;
using Unique;

namespace CALTAVIA.Fight{
	public class DetourNavimeshLoader{
		
		public static INavimesh Load(string name){
			if (name.IsNullOrEmpty()) return null;
			
			string path = AppConfig.path.GetNavimeshFile(name);
			if (!FileUtils.FileExists(path))
			{
				LogMan.Error("@场景策划：场景的寻路文件不存在 {0}", path);
				return null;
			}
			
			LogMan.Log("Load Navimesh {0}", name);
			
			CALTAVIA.Navigation.DetourNavmesh nav = new Navigation.DetourNavmesh ();
			// The using block closes the stream on every path, including the early return after a
			// failed parse.
			using (System.IO.Stream fileStream = FileUtils.OpenRead(path))
			{
	            CALTAVIA.Navigation.DetourNavmesh.Result result = nav.LoadScene(fileStream);
	            if(!result.succed) 
				{
					LogMan.Crash("@程序： 无法解析寻路文件 {0}, 错误信息：{1}", path, result.error_info);
					return null;
	            }
				return nav;
			}
		}
	}
}
