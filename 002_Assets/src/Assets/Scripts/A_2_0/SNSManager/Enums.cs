public enum ViewSendingEnum
{
	eSendQuest,
	eSending,
	eSended
}


public enum ViewSendingTypeEnum
{
	eInvite,
	eChallengeUp,
	eChallenge,
	eRankingUp
}
