/*
 * Shows a single fight-screen message box with a title, one confirm button, an optional cost icon
 * and an optional live countdown. Show stores the callbacks and the countdown end time, and Tick
 * rewrites the message each frame while a countdown runs. Hide clears every callback and the
 * counter flag, so later Ticks do nothing. Init must run first to wire the buttons.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIFightMainMessageBox : MonoBehaviour
	{
		public UILabel lbTitle;
		public UILabel lbMessage;
		public UILabel lbBtn1;
		public UIUnifiedIcon iconMoney;
		public Collider btnConfirm;
		public Collider btnClose;

		private Action _OnConfirmCallback;
		private Action _OnCloseCallback;
		private Action _OnCountdownOver;
		private string _Content;
		private bool _WithCounter;
        private bool _IsShow = false;

        //消息框消失时间
		private long _DisappearTime = 0;

		public void Init()
		{
			// _IsShow stays false until Show runs, so a freshly initialised box starts hidden.
			gameObject.SetActiveEx(_IsShow);

			UIEventUtils.OnClick(btnConfirm, OnConfirm);
			UIEventUtils.OnClick(btnClose, OnClose);
            btnClose.gameObject.SetActiveEx(false);
		}

		/// <summary>
		/// When withCounter is set, content is a format string whose {0} receives the seconds left.
		/// countdown is an absolute end time compared against TimeMan.Instance.Now, so countdown =
		/// Now + 10 first shows 10.
		/// </summary>
		public void Show(string title, string content, string button1, bool withCounter, long countdown, Action onCountdownOver, bool withCost, EGoodsType goodsType, int goodNum, Action onConfirm, Action onClose)
		{
            if (withCost)
			{
				iconMoney.gameObject.SetActive(true);
				var konfBonus = new ConfBonus() { bonus_type = goodsType, bonus_count = goodNum };
				iconMoney.ShowEx(konfBonus);
			}
			else
				iconMoney.gameObject.SetActive(false);

			lbTitle.SetTextEx(title);
			lbBtn1.SetTextEx(button1);
			_Content = content;
			_WithCounter = withCounter;
			_DisappearTime = countdown;
			if (_WithCounter)
			{
				var remainSeconds = (int)(_DisappearTime - TimeMan.Instance.Now);
				lbMessage.SetTextEx(string.Format(_Content, remainSeconds));
			}
			else
				lbMessage.SetTextEx(_Content);

			_OnConfirmCallback = onConfirm;
			_OnCloseCallback = onClose;
			_OnCountdownOver = onCountdownOver;

			gameObject.SetActiveEx(true);
            _IsShow = true;

		}

		public void Tick(float deltaTime)
		{
			if (_WithCounter&&_DisappearTime>0)
			{
				var remainSeconds = (int)(_DisappearTime - TimeMan.Instance.Now);
				remainSeconds = Mathf.Max(remainSeconds, 0);
				lbMessage.SetTextEx(string.Format(_Content, remainSeconds));
				// At zero the countdown callback, if there is one, replaces the default Hide. If
				// that callback does not hide the box, it runs again on every later Tick.
				if (remainSeconds == 0)
					if (_OnCountdownOver != null)
						_OnCountdownOver();
					else
						Hide();
			}
		}

		private void OnConfirm()
		{
			// A supplied callback takes over completely; the box hides itself only when none was
			// given.
			if (_OnConfirmCallback != null)
				_OnConfirmCallback();
			else
				Hide();
		}

		private void OnClose()
		{
			if (_OnCloseCallback != null)
				_OnCloseCallback();
			else
				Hide();
		}

		public void Hide()
		{
			_OnConfirmCallback = null;
			_OnCloseCallback = null;
			_OnCountdownOver = null;
			_WithCounter = false;
			this.SetActiveEx(false);
            _IsShow = false;
        }
	}
}
