/*
 * Holds fallback state for four ad types (banner, full, more, video): a failed flag and a last
 * order number for each, read and written only through plain getters and setters with no logic of
 * their own.
 */
using UnityEngine;

namespace NeocortexData
{
	public class NeocortexFallBack
	{
		/// <summary>
		/// Values after AdChannelAdMob are numbered implicitly in declaration order, so
		/// AdChannelAdcolony is 15, and inserting a member shifts the number of every later one.
		/// </summary>
		public enum AdChannelEnum
		{
			AdChannelAdMob = 0,
			AdChannelFlurry,
			AdChannelAppLovin,
			AdChannelChartboost,
			AdChannelCustomPopup,
			AdChannelNordaro,
			AdChannelMLSelf,
			AdChannelMopub,
			AdChannelPlayHaven,
			AdChannelRevmob,
			AdChannelTapJoy,
			AdChannelVServ,
			AdChannelVungle,
            AdChannelAppodeal,
            AdChannelInmobi,
			AdChannelAdcolony
		}

		public enum AdTypeEnum
		{
			/// <summary>
			/// Being 0, AdTypeNone is also what default(AdTypeEnum) yields.
			/// </summary>
			AdTypeNone = 0,
			AdTypeBanner,
			AdTypeFull,
			AdTypeMore,
			AdTypeVideo
		}

		/// <summary>
		/// The four failed flags start false because they have no initializer.
		/// </summary>
		private bool isBannerFallBackFailed;
		private bool isFullFallBackFailed;
		private bool isMoreFallBackFailed;
		private bool isVideoFallBackFailed;
		/// <summary>
		/// Each order field starts at -1, and its getter returns -1 until its setter is called.
		/// </summary>
		private int lastBannerFallBackOrder = -1;
		private int lastFullFallBackOrder = -1;
		private int lastMoreFallBackOrder = -1;		
		private int lastVideoFallBackOrder = -1;

		public NeocortexFallBack()
		{
		}

		public bool getIsBannerFallBackFailed()
		{
			return isBannerFallBackFailed;
		}

		public void setIsBannerFallBackFailed(bool val)
		{
            isBannerFallBackFailed = val;
		}

		public int getLastBannerFallBackOrder()
		{
			return lastBannerFallBackOrder;
		}

		/// <summary>
		/// Setters store the value as given, without range checks, so any int is accepted.
		/// </summary>
		public void setLastBannerFallBackOrder(int val)
		{
			lastBannerFallBackOrder = val;
		}


		public bool getIsFullFallBackFailed()
		{
			return isFullFallBackFailed;
		}

		public void setIsFullFallBackFailed(bool val)
		{
			isFullFallBackFailed = val;
		}

		public int getLastFullFallBackOrder()
		{
			return lastFullFallBackOrder;
		}

		public void setLastFullFallBackOrder(int val)
		{
			lastFullFallBackOrder = val;
		}



		public bool getIsMoreFallBackFailed()
		{
			return isMoreFallBackFailed;
		}

		public void setIsMoreFallBackFailed(bool val)
		{
			isMoreFallBackFailed = val;
		}

		public int getLastMoreFallBackOrder()
		{
			return lastMoreFallBackOrder;
		}

		public void setLastMoreFallBackOrder(int val)
		{
			lastMoreFallBackOrder = val;
		}



		public bool getIsVideoFallBackFailed()
		{
			return isVideoFallBackFailed;
		}

		public void setIsVideoFallBackFailed(bool val)
		{
			isVideoFallBackFailed = val;
		}

		public int getLastVideoFallBackOrder()
		{
			return lastVideoFallBackOrder;
		}

		public void setLastVideoFallBackOrder(int val)
		{
			lastVideoFallBackOrder = val;
		}

	}
}
