/*
 * Shows a debug page that lays out two fight-power snapshots held by WearablesGradingMan side by
 * side, with the before snapshot on the left and the after snapshot on the right. Each frame,
 * OnGUI first lets the nested painter check whether either snapshot reference has changed. If one
 * has, the painter rebuilds its row lists by pairing every entry of the before snapshot with the
 * matching entry of the after one. Painting then draws one row per pair, each with a fold
 * checkbox, followed by five summary rows. The page's skipIdentical toggle is read by the painter
 * so it can leave out rows whose two sides are equal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class ConsolePageGrading : CALTAVIA.Unity.ConsolePage
	{
		public ConsolePageGrading()
			: base("Grading")
		{
			this.snapshotPainter = new SnapshotPainter();
		}

		public override void OnGUI()
		{
			// Runs before any layout so that the rows painted this frame match the snapshots the
			// manager holds now.
			this.snapshotPainter.Update();
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			WearablesGradingMan instance = Bean<WearablesGradingMan>.Instance;
			// This toggle writes straight into the shared WearablesGradingMan instance, so its
			// state outlives this page.
			instance.DebugAttributes = GUILayout.Toggle(instance.DebugAttributes, "记录标准人属性", new GUILayoutOption[0]);
			// Read by SnapshotPainter.PutLine through the page argument; rows whose before and
			// after entries compare equal are then not drawn.
			this.skipIdentical = GUILayout.Toggle(this.skipIdentical, "隐藏不变项目", new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			this.snapshotPainter.Paint(this);
			GUILayout.EndVertical();
		}

		private class SnapshotPainter
		{
			/// <summary>
			/// One painted row: a before value, the matching after value, and the checkbox state
			/// that is passed to Literalize as its last argument.
			/// </summary>
			private class Folder<T>
			{
                public T Left { get; set; }

                public T Right { get; set; }

                public bool Folded { get; set; }
			}

			public SnapshotPainter()
			{
				this.baseAttributes = new List<SnapshotPainter.Folder<FightPowerSnapshot.BaseAttribute>>();
				this.realAttributes = new List<SnapshotPainter.Folder<FightPowerSnapshot.RealAttribute>>();
				this.units = new List<SnapshotPainter.Folder<FightPowerSnapshot.CalcUnit>>();
				this.sb = new StringBuilder();
			}

			/// <summary>
			/// Compares references, not contents: folders are rebuilt only when the manager hands
			/// out a different snapshot object, and each rebuild resets every Folded flag to false.
			/// </summary>
			public void Update()
			{
				bool changed = false;
				FightPowerSnapshot snapshotBefore = Bean<WearablesGradingMan>.Instance.SnapshotBefore;
				FightPowerSnapshot snapshotAfter = Bean<WearablesGradingMan>.Instance.SnapshotAfter;
				changed |= this.left != snapshotBefore;
				changed |= this.right != snapshotAfter;
				this.left = snapshotBefore;
				this.right = snapshotAfter;
				if (changed)
				{
					this.CreateFolders();
				}
			}

			public void Paint(ConsolePageGrading page)
			{
				// The summary rows below dereference both snapshots, so nothing is drawn until
				// both exist.
				if (this.left == null || this.right == null)
				{
					return;
				}
				foreach (SnapshotPainter.Folder<FightPowerSnapshot.BaseAttribute> folder in this.baseAttributes)
				{
					this.PutLine(folder, page, delegate(SnapshotPainter.Folder<FightPowerSnapshot.BaseAttribute> f, StringBuilder sb)
					{
						f.Left.Literalize(sb, null, 0, f.Folded);
					}, delegate(SnapshotPainter.Folder<FightPowerSnapshot.BaseAttribute> f, StringBuilder sb)
					{
						// The after side is given the before entry as a third argument, while the
						// before side is given null in that place.
						f.Right.Literalize(sb, f.Left, 0, f.Folded);
					});
				}
				foreach (SnapshotPainter.Folder<FightPowerSnapshot.RealAttribute> folder2 in this.realAttributes)
				{
					this.PutLine(folder2, page, delegate(SnapshotPainter.Folder<FightPowerSnapshot.RealAttribute> f, StringBuilder sb)
					{
						// Real attributes and units also receive their own snapshot (this.left or
						// this.right), which base attributes do not.
						f.Left.Literalize(sb, this.left, null, 0, f.Folded);
					}, delegate(SnapshotPainter.Folder<FightPowerSnapshot.RealAttribute> f, StringBuilder sb)
					{
						f.Right.Literalize(sb, this.right, f.Left, 0, f.Folded);
					});
				}
				foreach (SnapshotPainter.Folder<FightPowerSnapshot.CalcUnit> folder3 in this.units)
				{
					this.PutLine(folder3, page, delegate(SnapshotPainter.Folder<FightPowerSnapshot.CalcUnit> f, StringBuilder sb)
					{
						f.Left.Literalize(sb, this.left, null, 0, f.Folded);
					}, delegate(SnapshotPainter.Folder<FightPowerSnapshot.CalcUnit> f, StringBuilder sb)
					{
						f.Right.Literalize(sb, this.right, f.Left, 0, f.Folded);
					});
				}
				this.PutLine<float>("品质系数：", this.left.Miscellaneous.HeroCoef, this.right.Miscellaneous.HeroCoef);
				this.PutLine<double>("技能系数：", this.left.Miscellaneous.SkillCoef, this.right.Miscellaneous.SkillCoef);
				this.PutLine<double>("属性战力：", this.left.Miscellaneous.SumPower, this.right.Miscellaneous.SumPower);
				this.PutLine<double>("技能战力：", this.left.Miscellaneous.SkillPower, this.right.Miscellaneous.SkillPower);
				this.PutLine<long>("合计战力：", this.left.Miscellaneous.Value, this.right.Miscellaneous.Value);
			}

			private void PutLine<T>(SnapshotPainter.Folder<T> folder, ConsolePageGrading page, SnapshotPainter.L<T> l1, SnapshotPainter.L<T> l2) where T : IEquatable<T>
			{
				// Equality comes from T's IEquatable implementation, so what counts as unchanged
				// is decided by each entry type.
				if (page.skipIdentical && folder.Left.Equals(folder.Right))
				{
					return;
				}
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				folder.Folded = GUILayout.Toggle(folder.Folded, string.Empty, new GUILayoutOption[0]);
				// One StringBuilder serves both labels, so it is emptied before each delegate
				// fills it.
				this.sb.Length = 0;
				l1(folder, this.sb);
				GUILayout.Label(this.sb.ToString(), new GUILayoutOption[0]);
				this.sb.Length = 0;
				l2(folder, this.sb);
				GUILayout.Label(this.sb.ToString(), new GUILayoutOption[0]);
				GUILayout.EndHorizontal();
			}

			/// <summary>
			/// Draws a name and both values with ToString; skipIdentical does not apply to these
			/// rows.
			/// </summary>
			private void PutLine<T>(string name, T v1, T v2)
			{
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				GUILayout.Label(name, new GUILayoutOption[0]);
				GUILayout.Label(v1.ToString(), new GUILayoutOption[0]);
				GUILayout.Label(v2.ToString(), new GUILayoutOption[0]);
				GUILayout.EndHorizontal();
			}

			/// <summary>
			/// Only entries present in the before snapshot get a row. Base and real attributes find
			/// their partner by Type, and units find theirs by Index via CollectionUtils.GetItemEx.
			/// An entry that exists only in the after snapshot is never listed.
			/// </summary>
			private void CreateFolders()
			{
				this.baseAttributes.Clear();
				this.realAttributes.Clear();
				this.units.Clear();
				if (this.left == null || this.right == null)
				{
					return;
				}
				foreach (FightPowerSnapshot.BaseAttribute left in this.left.Bases)
				{
                    this.baseAttributes.Add(new Folder<FightPowerSnapshot.BaseAttribute> { 
                        Left = left, 
                        Right = this.right.GetBase(left.Type), 
                        Folded = false 
                    });
				}
				foreach (FightPowerSnapshot.RealAttribute left2 in this.left.Reals)
				{
					this.realAttributes.Add(new Folder<FightPowerSnapshot.RealAttribute> { 
                        Left = left2, 
                        Right = this.right.GetReal(left2.Type), 
                        Folded = false 
                    });
				}
				foreach (FightPowerSnapshot.CalcUnit left3 in this.left.Units)
				{
					this.units.Add(new Folder<FightPowerSnapshot.CalcUnit> { 
                        Left = left3, 
                        Right = CollectionUtils.GetItemEx<FightPowerSnapshot.CalcUnit>(this.right.Units, left3.Index), 
                        Folded = false 
                    });
				}
			}

			private FightPowerSnapshot left;
			private FightPowerSnapshot right;
			private List<SnapshotPainter.Folder<FightPowerSnapshot.BaseAttribute>> baseAttributes;
			private List<SnapshotPainter.Folder<FightPowerSnapshot.RealAttribute>> realAttributes;
			private List<SnapshotPainter.Folder<FightPowerSnapshot.CalcUnit>> units;
			private StringBuilder sb;
			/// <summary>
			/// Fills the shared builder with the text for one side of a folder's row.
			/// </summary>
			private delegate void L<T>(SnapshotPainter.Folder<T> folder, StringBuilder sb);
		}

		private SnapshotPainter snapshotPainter;
		private bool skipIdentical;
	}
}
