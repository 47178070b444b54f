/// <summary>
/// Static tables of localized display strings. In the four 2-D tables the first index picks a row
/// and the second picks a column: column 0 holds English, column 1 Korean and column 2 Japanese.
/// Each of these tables has 19 rows, so one row index reads matching entries across them. The last
/// four rows are tied to the Boss_Easy to Boss_Crazy keys. adErrorMessage follows the same
/// three-language order as a 1-D array.
/// </summary>
public class LanguageManager
{
	/// <summary>
	/// Rows 0 to 14 describe effects, starting with "None". Rows 15 to 18 hold only a key in column
	/// 0 and empty strings in the other two columns, so reading them in Korean or Japanese gives no
	/// text. Row 0 is also empty in the Japanese column.
	/// </summary>
	public static string[,] effectText = {
		{"None", "없음", string.Empty },
		{"Damage +10%", "데미지 +10%", "攻撃力 +10%" },
		{"HP +10%", "체력 +10%", "HP +10%" },
		{"Gold +20%", "골드획득 +20%", "Gold +20%" },
		{"Gold +40%", "골드획득 +40%", "Gold +40%" },
		{"Damage & HP +10%", "데미지&체력 +10%", "攻撃力 & HP +10%" },
		{"Damage +20%", "데미지 +20%", "攻撃力 +20%" },
		{"HP +20%", "체력 +20%", "HP +20%" },
		{"Gold +60%", "골드획득 +60%", "Gold +60%" },
		{"Damage & HP +20%", "데미지&체력 +20%", "攻撃力 & HP +20%" },
		{"Damage +30%", "데미지 +30%", "攻撃力 +30%" },
		{"HP +30%", "체력 +30%", "HP +30%" },
		{"Damage & HP +30%", "데미지&체력 +30%", "攻撃力 & HP +30%" },
		{"Gold +100%", "골드획득 +100%", "Gold +100%" },
		{"Damage & HP +50%", "데미지&체력 +50%", "攻撃力 & HP +50%" },
		{"Boss_Easy", string.Empty, string.Empty},
		{"Boss_Normal", string.Empty, string.Empty},
		{"Boss_Hard", string.Empty, string.Empty},
		{"Boss_Crazy", string.Empty, string.Empty}
	};

	/// <summary>
	/// Fifteen named characters, then four rows that hold only a key in English, like the end of
	/// effectText.
	/// </summary>
	public static string[,] characterName = {
		{"Taekwon Novice", "태권 소녀", "テコン少女" },
		{"Taekwon Expert", "태권 사범", "テコン師範" },
		{"Soccer Machine", "축구 머신", "サッカーマシン" },
		{"Green Racket", "그린 라켓", "グリンラケット" },
		{"James the Coward", "남자 친구", "彼氏" },
		{"Girl Friend", "여자 친구", "彼女" },
		{"MuayThai Girl", "무에타이 챔피온", "ムエタイヒーロー" },
		{"Speed Punch", "스피드 펀치", "スピードパンチ" },
		{"Burning Fighter", "열혈 싸움꾼", "熱血ファイター" },
		{"Karate Master", "가라데 마스터", "唐手マスター" },
		{"Kungfu Girl", "쿵푸 소녀", "クンフー少女" },
		{"Miss Hole In One", "미스 홀인원", "ミスホールインワン" },
		{"Baseball Star", "고교 야구왕", "高校野球王" },
		{"Head Judge", "부장판사", "部長判事" },
		{"Career Woman", "커리어 우먼", "キャリアウーマン" },
		{"Boss_Easy", string.Empty, string.Empty},
		{"Boss_Normal", string.Empty, string.Empty},
		{"Boss_Hard", string.Empty, string.Empty},
		{"Boss_Crazy", string.Empty, string.Empty}
	};

	/// <summary>
	/// The last four rows repeat earlier lines: rows 15, 16 and 17 copy rows 0, 1 and 8. Row 18 has
	/// new English but copies row 10 in Korean and Japanese.
	/// </summary>
	public static string[,] winMessage = {
		{"Yes! I won!", "야호! 이겼다!", "ヤッター！勝った！" },
		{"Hmm, It's my victory.", "훗... 나의 승리군.", "フッ…俺の勝ちだな。" },
		{"Too easy~", "하핫, 이번 에이스도 나인가?", "ハハッ、今回のエースも私か？" },
		{"A piece of cake.", "저기, 너무 시시한데요?", "あの…とってもつまらないですが…" },
		{"Di..Did I hurt you?", "별거 아니구만.", "つまんねえな。" },
		{"We are D.O.N.E.", "흥, 우리 헤어져!!", "ふん、もうお別れよ！" },
		{"Why are you lying there?", "뭐야, 벌써 쓰러진거야?", "なあんだ、もう倒れたの？" },
		{"Ha. Totally waste of time", "흥, 시간 낭비했군.", "ふん。時間のむだだ。" },
		{"Is it over? Seriously?", "설마 이걸로 끝인가?", "まさかこれで終わりか？" },
		{"I overestimated you.", "내가 사람을 잘못봤군.", "わしの見間違いか。" },
		{"Hey, you are too weak!", "허접이네. 인정? 어 인정.", "へた～まじやばくね？" },
		{"Look. This is the difference.", "잘 봐. 이게 바로 실력 차이야.", "見て。これが実力差よ。" },
		{"I should have gone easy.", "미안, 조금 봐줄걸 그랬나?", "ごめん。少し手加減した方が良かったのかな？" },
		{"Guilty.", "유죄.", "有罪。" },
		{"You are fired.", "퇴사하세요.", "退社しなさい。" },
		{"Yes! I won!", "야호! 이겼다!", "ヤッター！勝った！" },
		{"Hmm, It's my victory.", "훗... 나의 승리군.", "フッ…俺の勝ちだな。" },
		{"Is it over? Seriously?", "설마 이걸로 끝인가?", "まさかこれで終わりか？" },
		{"Hey, Loser. Is it over?", "허접이네. 인정? 어 인정.", "へた～まじやばくね？" }
	};
	
	/// <summary>
	/// The last four rows copy rows 0, 1, 8 and 10 exactly.
	/// </summary>
	public static string[,] loseMessage = {
		{"No way...", "으흑... 너무해요...", "アウ…ひどいよ…" },
		{"I need more practice...", "수련이... 부족한건가.", "修練が…足りなかったのか…" },
		{"Damn it... Damn it!", "젠장... 젠장!", "ちくしょぅ…ちくしょぅ！" },
		{"I can't believe it...", "이럴수가... 내가..", "そんな…あたしが…" },
		{"Argh...", "아윽...", "ウッ…" },
		{"I was wrong...", "흐윽... 흐아아앙!", "フウッ…フアアン！" },
		{"For next time...!", "다음번에는... 꼭!", "次は…きっと！" },
		{"I will revenge...!", "언젠가는 복수하겠어...", "いつかりべんじするぜ…" },
		{"It was a nice game...", "큿... 좋은 승부였다.", "クッ…いい勝負だった。" },
		{"Did I lose? Oh no...", "이... 내가 지다니...", "このわしが負けるとは…" },
		{"It.. it was just a mistake!", "흐흥... 그냥 실수한 것 뿐이야.", "フ、フン…ちょっとしっぱいしただけよ。" },
		{"Damn. Lack of practice", "이런, 연습 부족인가...", "なんと…練習不足かな…" },
		{"It's nonsense...", "말도 안되는...", "あり得ない…" },
		{"See you at the next trial.", "다음 재판에서 보자.", "次の裁判でまた。" },
		{"Please, no wage cut!", "제발 감봉만은...", "どうか、減給だけは…" },
		{"No way...", "으흑... 너무해요...", "アウ…ひどいよ…" },
		{"I need more practice...", "수련이... 부족한건가.", "修練が…足りなかったのか…" },
		{"It was a nice game...", "큿... 좋은 승부였다.", "クッ…いい勝負だった。" },
		{"It.. it was just a mistake!", "흐흥... 그냥 실수한 것 뿐이야.", "フ、フン…ちょっとしっぱいしただけよ。" }
	};

	/// <summary>
	/// Shown when an ad cannot play; indexed by language in the same order as the table columns.
	/// </summary>
	public static string[] adErrorMessage = {
		"Network error or max of ads per day exceeded",
		"통신연결 오류 또는 하루 시청횟수 초과",
		"通信接続エラーまたは一日視聴回数を超え。"
	};
}
