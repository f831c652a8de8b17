/*
 * Serves as a fight actor over a character's base data: it answers identity, attribute and status
 * queries from that data and applies skills and buffs to it. A buff changes up to three configured
 * attributes through ChangeAttributeValue and then sets status values. RemoveBuff applies the
 * negated attribute changes, so it must receive the same baseDamage that was used when adding for
 * the attributes to return. HP changes keep the current HP fraction of the maximum.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using System.Collections.Generic;
using Unique;

namespace FFFightServer
{
	public class ServerCharacter : IFightActor
	{
		public Client.Character.CharacterBaseData data;

		/// <summary>
		/// Maps skill id to level. Adding the same skill again overwrites its level.
		/// </summary>
		public readonly Dictionary<int, int> skillMap = new Dictionary<int, int>();

		public double GetVariableValue(RealAttributeType key, bool now = false)
		{
			return data.GetVariableValue(key, now);
		}

		public float GetStatusValue(StatusValueType statusValueType)
		{
			// A status that was never set reads as zero instead of throwing.
			return data.StatusValues.ContainsKey((int)statusValueType) ? data.StatusValues[(int)statusValueType] : 0f;
		}

		public void SetStatusValue(StatusValueType statusValueType, float value)
		{
			data.StatusValues[(int)statusValueType] = value;
		}

		public int GetID()
		{
			return data.ID;
		}

		public int GetLevel()
		{
			return data.Level;
		}

		public float GetDamageFactor()
		{
			return data.DamageFactor;
		}

		public int GetCaptainGrade()
		{
			return data.CaptainGrade;
		}

		public int GetStar()
		{
			return data.Star;
		}

		public void AddSkill(int skillId, int skillLevel)
		{
			skillMap[skillId] = skillLevel;
		}

		/// <summary>
		/// Computes the base damage itself through SkillFormula.CalcBuffBaseDamage from this
		/// character. An unknown buffId does nothing.
		/// </summary>
		public void AddBuff(int buffId)
		{
			ConfBuff confBuff = Config.Get<ConfBuff>(buffId);
			if (confBuff != null)
			{
				double buffBaseDamage = SkillFormula.CalcBuffBaseDamage(confBuff, this);
				AddBuff(confBuff, buffBaseDamage);
			}
		}

		public void AddBuff(int buffId, double baseDamage)
		{
			ConfBuff confBuff = Config.Get<ConfBuff>(buffId);
			AddBuff(confBuff, baseDamage);
		}

		private void AddBuff(ConfBuff confBuff, double baseDamage)
		{
			if (confBuff == null)
			{
				return;
			}
			// Each slot gets a flat change of absolute plus baseDamage times weight, plus a
			// relative change. For example, absolute 10, weight 0.5 and baseDamage 40 give a flat
			// change of 30.
			ChangeAttributeValue(confBuff.attribute1, (double)confBuff.attribute1_change_absolute + baseDamage * (double)confBuff.attribute1_change_weight, confBuff.attribute1_change_relative);
			ChangeAttributeValue(confBuff.attribute2, (double)confBuff.attribute2_change_absolute + baseDamage * (double)confBuff.attribute2_change_weight, confBuff.attribute2_change_relative);
			ChangeAttributeValue(confBuff.attribute3, (double)confBuff.attribute3_change_absolute + baseDamage * (double)confBuff.attribute3_change_weight, confBuff.attribute3_change_relative);
			// Status values are overwritten, not accumulated.
			if (confBuff.status_values != null && confBuff.status_values.Length != 0)
			{
				BuffStatusValue[] status_values = confBuff.status_values;
				foreach (BuffStatusValue buffStatusValue in status_values)
				{
					SetStatusValue(buffStatusValue.type, buffStatusValue.value);
				}
			}
		}

		public void RemoveBuff(int buffId, double baseDamage)
		{
			ConfBuff confBuff = Config.Get<ConfBuff>(buffId);
			if (confBuff != null)
			{
				// Negates the absolute, weight and relative parts, so with the same baseDamage
				// each delta is AddBuff's delta with the opposite sign.
				ChangeAttributeValue(confBuff.attribute1, (double)(float)(0f - confBuff.attribute1_change_absolute) + baseDamage * (double)(float)(-confBuff.attribute1_change_weight), -confBuff.attribute1_change_relative);
				ChangeAttributeValue(confBuff.attribute2, (double)(float)(0f - confBuff.attribute2_change_absolute) + baseDamage * (double)(float)(-confBuff.attribute2_change_weight), -confBuff.attribute2_change_relative);
				ChangeAttributeValue(confBuff.attribute3, (double)(float)(0f - confBuff.attribute3_change_absolute) + baseDamage * (double)(float)(-confBuff.attribute3_change_weight), -confBuff.attribute3_change_relative);
				if (confBuff.status_values != null && confBuff.status_values.Length != 0)
				{
					BuffStatusValue[] status_values = confBuff.status_values;
					foreach (BuffStatusValue buffStatusValue in status_values)
					{
						// Statuses are reset to zero rather than restored, so any value a status
						// held before the buff is lost.
						SetStatusValue(buffStatusValue.type, 0f);
					}
				}
			}
		}

		private void ChangeAttributeValue(RealAttributeType key, double abs, float relativate)
		{
			// Zero parts are skipped, so a slot with no configured change leaves its attribute
			// untouched.
			if (!ExtendedDouble.IsZero(abs))
			{
				ChangeAttributeAbsoluteValue(key, abs);
			}
			if (!ExtendedFloat.IsZero(relativate))
			{
				ChangeAttributeRelativeValue(key, relativate);
			}
		}

		public void ChangeAttributeAbsoluteValue(RealAttributeType key, double delta)
		{
			// The HP rate is read before the maximum changes, and current HP is then rescaled to
			// the new maximum and truncated by the int cast. For example, a rate of 0.5 and a new
			// Max of 1200 give a Value of 600.
			if (key == RealAttributeType.REAL_HP)
			{
				double variableValue = GetVariableValue(RealAttributeType.REAL_NOW_HP_RATE);
				RangeAttributeVariable_long hp = data.Hp;
				hp.MaxAbsolute += delta;
				data.Hp.Value = (int)((double)data.Hp.Max * variableValue);
			}
			else
			{
				AttributeVariable attributeVariable = GetAttributeVariable(key);
				// A key with no attribute variable is ignored.
				if (attributeVariable != null)
				{
					attributeVariable.Absolute += delta;
				}
			}
		}

		public void ChangeAttributeRelativeValue(RealAttributeType key, float delta)
		{
			// Uses the same rate-preserving HP rescale as the absolute path.
			if (key == RealAttributeType.REAL_HP)
			{
				double variableValue = GetVariableValue(RealAttributeType.REAL_NOW_HP_RATE);
				RangeAttributeVariable_long hp = data.Hp;
				hp.MaxRelative += delta;
				data.Hp.Value = (int)((double)data.Hp.Max * variableValue);
			}
			else
			{
				AttributeVariable attributeVariable = GetAttributeVariable(key);
				if (attributeVariable != null)
				{
					attributeVariable.Relative += delta;
				}
			}
		}

		private AttributeVariable GetAttributeVariable(RealAttributeType key)
		{
			return data.GetAttributeVariable(key);
		}
	}
}
