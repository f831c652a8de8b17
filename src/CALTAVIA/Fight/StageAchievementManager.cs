/*
 * Runs stage achievements and builds their display text. StageAchievementManager keeps the list of
 * active StageAchievement tasks: it creates them from templates, ticks the unfinished ones and
 * removes them on request. It also turns achievement templates and dungeon star conditions into
 * localized descriptions by matching each sub-achievement type against the achievement text table.
 * StageSubAchievementFactory maps each SubAchievementType to a constructor for its SubAchievement
 * subclass, fed by a StageSubAchievementDescriptor.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Client;
using Unique;
using AchievementUsageType = Metadata.AchievementUsageType.UsageType;
using Metadata;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// Immutable description of one stage achievement: its id, usage type, an expression string and
	/// its sub-achievements. The array reference is stored as given.
	/// </summary>
	public struct StageAchievementDescriptor
	{
		public readonly int achievementID;
		public readonly AchievementUsageType usageType;
		public readonly string expression;
		public readonly StageSubAchievementDescriptor[] subAchievements;

		public StageAchievementDescriptor( int id, AchievementUsageType usage, string exp, StageSubAchievementDescriptor[] subs )
		{
			achievementID = id;
			usageType = usage;
			subAchievements = subs;
			expression = exp;
		}
	}

	public class StageAchievementManager : Singleton<StageAchievementManager>
	{
		/// <summary>
		/// Tasks stay in this list after they complete until InactiveAchievementTask removes them;
		/// Tick skips completed ones.
		/// </summary>
		private readonly List<StageAchievement> activedTasks = new List<StageAchievement>();

		public virtual void Tick( float deltaTime )
		{
			// Walks backwards from the end. Tasks appended during this pass are not ticked until
			// the next call, and removing the current task does not shift the ones still to visit.
			int i = activedTasks.Count;
			while ( i > 0 )
			{
				var task = activedTasks[--i];
				if ( !task.IsCompleted )
					task.Tick( deltaTime );
			}
		}

		public void InactiveAchievementTask( StageAchievement achievement )
		{
			// Only tasks this manager holds are deactivated, and for any other task the call does
			// nothing. Inactive runs before removal.
			if ( activedTasks.Contains( achievement ) )
			{
				achievement.Inactive();
				activedTasks.Remove( achievement );
			}
		}

		public StageAchievement ActiveAchievement( int achievementTemplateID )
		{
			// Ids of zero or below mean no achievement and return null without a config lookup.
			if ( achievementTemplateID <= 0 )
				return null;

			var achievement = Config.Get<StageAchievementTemplate>( achievementTemplateID, true );
			return ActiveAchievement( achievement );
		}

		public StageAchievement ActiveAchievement( StageAchievementTemplate template )
		{
			if ( template != null )
			{
				// Each call makes a new task, so activating one template twice ticks two
				// independent tasks.
				var task = new StageAchievement( template );
				activedTasks.Add( task );
				return task;
			}
			// A null template yields null and changes nothing.
			return null;
		}

		/// <summary>
		/// Returns the template's own localized description when it has one. Otherwise it returns
		/// the generated text of each sub-achievement joined by commas; for example, two entries
		/// give "A, B". Non-positive ids and missing templates give an empty string.
		/// </summary>
		public string GetAchievementDescription( int id )
		{
			if ( id <= 0 )
			{
				return string.Empty;
			}

			StageAchievementTemplate template = Config.Get<StageAchievementTemplate>( id, true );
			if ( template == null )
			{
				return string.Empty;
			}
			else if ( Unique.ExtendedString.IsNullOrEmpty( template.description ) == false )
			{
				return Locale.L( template.description );
			}
			else
			{
				string description = string.Empty;
				for ( int i = 0; i < template.datas.Length; i++ )
				{
					if ( i > 0 )
					{
						description += ", ";
					}
					description += _GetDescription( template.datas[i] );
				}
				return description;
			}
		}

		/// <summary>
		/// Returns one description per star condition of the dungeon, in the same order, or null
		/// when the dungeon is missing or has no conditions.
		/// </summary>
		public string[] StarAchievementDescription( int dungeonId )
		{
			ConfDungeon dungeon = Config.Get<ConfDungeon>( dungeonId, true );
			if ( dungeon == null || dungeon.star_conditions == null || dungeon.star_conditions.Length == 0 )
			{
				return null;
			}
			string[] rv = new string[dungeon.star_conditions.Length];
			for ( int i = 0; i < dungeon.star_conditions.Length; i++ )
			{
				rv[i] = GetAchievementDescription( dungeon.star_conditions[i] );
			}
			return rv;
		}

		/// <summary>
		/// Returns empty text when no stage data is current; otherwise the stage data computes the
		/// progress for that star index.
		/// </summary>
		public string StarAchievementProgress( int index )
		{
			if ( StageManager.Instance.CurrentStageData == null )
				return "";
			return StageManager.Instance.CurrentStageData.StarAchievementProgress( index );
		}

		/// <summary>
		/// Picks a localization key from the achievement text table by sub-achievement type,
		/// localizes it, and fills {0} with param and {1} with param2. When no entry matches, the
		/// text stays empty and so does the result.
		/// </summary>
		private string _GetDescription( Metadata.StageAchievementTemplate.AchievementData data )
		{
			var conf = Config.achievementtext;
			string text = string.Empty;
			// Several table entries share this type, and param chooses among them by 1-based
			// position. With param 2 the second matching entry is used; with param 0, or a param
			// above the count, none is.
			if ( data.type == Metadata.SubAchievementType.HeroAlive_Count )
			{
				int num = 0;
				for ( int i = 0; i < conf.descriptions.Length; i++ )
				{
					if ( conf.descriptions[i].type == data.type )
					{
						num++;
						if ( num == data.param )
						{
							text = Locale.L( conf.descriptions[i].text );
						}
					}
				}
			}
			else
			{
				// For all other types, the last matching entry in the table wins.
				for ( int j = 0; j < conf.descriptions.Length; j++ )
				{
					if ( conf.descriptions[j].type == data.type )
					{
						// A time limit of 0 uses a fixed key rather than the table text.
						if ( data.param == 0 && data.type == Metadata.SubAchievementType.TimeLess_Length )// 时限无限的特殊处理
						{
							text = Locale.L( "ui.dungeon.list.dungeon.star.condition.timeless.zero.desc" );
						}
						else
						{
							text = Locale.L( conf.descriptions[j].text );
						}
					}
				}
			}
			// Runs after selection for every type, so both parameters are available to any
			// template text.
			text = String.Format( text, data.param, data.param2 );
			return text;
		}
	}

	/// <summary>
	/// One sub-achievement condition: an id, a type and two integer parameters whose meaning
	/// depends on the type. It is the input to StageSubAchievementFactory.Create.
	/// </summary>
	public struct StageSubAchievementDescriptor
	{
		public readonly int id;
		public readonly Metadata.SubAchievementType type;
		public readonly int param;
		public readonly int param2;

		public StageSubAchievementDescriptor( int index_, Metadata.SubAchievementType type_, int param_, int param2_ )
		{
			id = index_;
			type = type_;
			param = param_;
			param2 = param2_;
		}

		public override string ToString()
		{
			// The id is placeholder {3}, the fourth argument passed into the string below.
			return string.Format( "id = {3}, type = {0}, param = {1}, param2 = {2}", type, param, param2, id );
		}

	}

	public class StageSubAchievementFactory : Singleton<StageSubAchievementFactory>
	{
		/// <summary>
		/// Holds one constructor per type; Dictionary.Add throws if a type is registered twice.
		/// </summary>
		private Dictionary<Metadata.SubAchievementType, Func<StageSubAchievementDescriptor, SubAchievement>> _methods = new Dictionary<Metadata.SubAchievementType, Func<StageSubAchievementDescriptor, SubAchievement>>();

		public StageSubAchievementFactory()
		{
			_methods.Add( Metadata.SubAchievementType.None, ( StageSubAchievementDescriptor desc ) =>
			{
				return new NoneAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.KillMonster_TemplateID_Count, ( StageSubAchievementDescriptor desc ) =>
			{
				return new KillMonsterTemplateIDAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.KillMonster_ID, ( StageSubAchievementDescriptor desc ) =>
			{
				return new KillMonsterIDAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.KillMonster_GroupID, ( StageSubAchievementDescriptor desc ) =>
			{
				return new KillMonsterGroupAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.HostPlayerEnterArea_ID, ( StageSubAchievementDescriptor desc ) =>
			{
				return new HostPlayerEnterAreaAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.NPCEnterArea_NPCID_AreaID, ( StageSubAchievementDescriptor desc ) =>
			{
				return new NPCEnterAreaAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.CompleteStageGrade_Type, ( StageSubAchievementDescriptor desc ) =>
			{
				return new CompleteStageGradeAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.TimeLess_Length, ( StageSubAchievementDescriptor desc ) =>
			{
				return new TimeLessAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.TimeExceed_Length, ( StageSubAchievementDescriptor desc ) =>
			{
				return new TimeExceedAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.HostPlayerDead, ( StageSubAchievementDescriptor desc ) =>
			{
				return new HostPlayerDeadAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.HeroAlive_Count, ( StageSubAchievementDescriptor desc ) =>
			{
				return new HeroAliveAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.HeroDead_Count, ( StageSubAchievementDescriptor desc ) =>
			{
				return new HeroDeadCountAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.KillAllEnemy, ( StageSubAchievementDescriptor desc ) =>
			{
				return new KillAllEnemy( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.DungeonTimeOut, ( StageSubAchievementDescriptor desc ) =>
			{
				return new TimeOutAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.KillEnemyCount, ( StageSubAchievementDescriptor desc ) =>
			{
				return new KillMonsterCountAchievement( desc );
			} );

			_methods.Add( Metadata.SubAchievementType.ProgressRate, ( StageSubAchievementDescriptor desc ) =>
			{
				return new ProgressRateAchievement( desc );
			} );
		}


		/// <summary>
		/// Looks up the constructor for the descriptor's type and runs it. An unregistered type is
		/// reported through LogMan.Crash, and null is returned if that call returns.
		/// </summary>
		public SubAchievement Create( StageSubAchievementDescriptor data )
		{
			if ( _methods.ContainsKey( data.type ) )
			{
				SubAchievement achievement = _methods[data.type]( data );
				return achievement;
			}
			else
			{
				LogMan.Crash( "StageSubAchievement Creator dose NOT exist! type=" + data.type );
				return null;
			}
		}
	}
}
