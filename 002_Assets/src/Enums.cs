/// <summary>
/// Sending-progress and sending-kind values; eRequest aliases eSendQuest, and both are 0.
/// </summary>
public enum ViewSendingEnum
{
	eSendQuest,
	eSending,
	eSended,
	eRequest = eSendQuest
}


public enum ViewSendingTypeEnum
{
	eInvite,
	eChallengeUp,
	eChallenge,
	eRankingUp
}
