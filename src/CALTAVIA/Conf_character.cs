/*
 * Character view data: a default action group, model references and a title height. Read-only
 * properties resolve the model ids through Config.Get<ConfModel>. The main model supplies the
 * model, a UI scale (1 when it cannot be resolved) and a fallback icon. The dress list is scanned
 * in order for FACE or HAIR models. Nothing is cached, so every read repeats the lookups.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
    [Serializable]
    public class CharacterModelData {
	    [Optional]
	    [RefID(dict = typeof(ConfModel))]
	    public int main;
	    [Optional]
	    [RefID(dict = typeof(ConfModel))]
	    public int[] dresses;
    }

    [Serializable]
    public class ConfCharacterView : Metadata.Template {
	    public ConfActionGroup actions = new ConfActionGroup();
	    public CharacterModelData character_model;
	    [Optional]
	    public float titleHeight;
	    public ConfModel MainModel	//current hero main model
	    {
		    get {
			    if (character_model != null)
			    {
				    ConfModel model = Config.Get<ConfModel>(character_model.main);
				    if (model != null)
				    {
					    return model;
				    }
			    }
			    return null;
		    }
	    }
	    /// <summary>
	    /// Prefers the face dress icon. Only when FaceIcon is null or empty does it fall back to
	    /// the main model's icon_path.
	    /// </summary>
	    public string MainIcon	//current hero icon
	    {
		    get {
				string face = FaceIcon;
				if (!string.IsNullOrEmpty(face))
					return face;

			    if (character_model != null)
			    {
                    ConfModel model = Config.Get<ConfModel>(character_model.main);
			        if (model != null)
			        {
			            return model.icon_path;
			        }
			    }
			    return null;
		    }
	    }
		/// <summary>
		/// The first dress, in array order, that resolves to a FACE model decides the result. Ids
		/// that resolve to null are skipped, and later face dresses are ignored.
		/// </summary>
		public string FaceIcon	//current hero icon
		{
			get{
				if (character_model != null && character_model.dresses != null)
				{
					for (int i=0; i<character_model.dresses.Length; ++i)
					{
						ConfModel model = Config.Get<ConfModel>(character_model.dresses[i]);
						if (model != null && model.type == ModelType.FACE)
						{
							return model.icon_path;
						}
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Same scan as FaceIcon but for HAIR; for dresses [10, 20] where only 20 is HAIR, model
		/// 20's icon_path is returned.
		/// </summary>
		public string HairIcon	//current hero icon
		{
			get{
				if (character_model != null && character_model.dresses != null)
				{
					for (int i=0; i<character_model.dresses.Length; ++i)
					{
						ConfModel model = Config.Get<ConfModel>(character_model.dresses[i]);
						if (model != null && model.type == ModelType.HAIR)
						{
							return model.icon_path;
						}
					}
				}
				return null;
			}
		}

	    public float MainBodyScaleInUi
	    {
		    get
		    {
				if (character_model != null)
				{
				    ConfModel model = Config.Get<ConfModel>(character_model.main);
				    if (model != null)
				    {
				        return model.scale_in_ui;
				    }
				}
			    return 1f;
		    }
	    }

		/// <summary>
		/// Tries each HAIR dress in order and skips any whose materialID is 0. The first _TintColor
		/// property found is copied into color and true is returned. If none is found, color is
		/// left as the caller passed it and false is returned.
		/// </summary>
		public bool GetHairColor(ref FFColor color)
		{
			if (character_model != null && character_model.dresses != null)
			{
				for (int i=0; i<character_model.dresses.Length; ++i)
				{
					ConfModel model = Config.Get<ConfModel>(character_model.dresses[i]);
					if (model != null && model.type == ModelType.HAIR)
					{
						if(model.materialID != 0)
						{
							Metadata.MaterialTemplate template = Config.Get<Metadata.MaterialTemplate>(model.materialID);
							if(template.preportys != null)
							{
								for(int j=0; j<template.preportys.Length; ++j)
								{
									if(template.preportys[j].key == "_TintColor")
									{
										color = template.preportys[j].color;
										return true;            
									}   
								}
							}
						}
					}
				}
			}

			return false;
		}
    }

}
