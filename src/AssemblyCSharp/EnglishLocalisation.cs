/*
 * English text table built on Localisation. The constructor calls aT once per German source
 * string, with the German wording as the first argument and the English wording as the second, and
 * getID reports the code "en". DutchLocalisation derives from this class, so its constructor runs
 * after this one and issues its Dutch pairs with the same German strings. The pairs cover gameplay
 * prompts, scoring category names, the statistics labels also used by GameEventsManager, menu and
 * sharing text, the feedback dialog, online rank messages and titles, and multiplayer prompts.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class EnglishLocalisation : Localisation 
	{
		public EnglishLocalisation()
		{
            aT("Wählen Sie eine Kombination", "choose a combination");
            aT("Wischen Sie um zu würfeln", "swipe to roll dice");
            aT("Wählen Sie eine Kombination oder würfeln Sie", "choose a combination or roll the dices again");
            aT("Brennt ...", "on edge ...");
            aT("Würfeln ...", "rolling ...");
            aT("Spiel Beenden", "Exit Game");
            aT("Weiter", "Continue");
            aT("Einser", "Ones");
            aT("Zweier", "Twos");
            aT("Dreier", "Threes");
            aT("Vierer", "Fours");
            aT("Fünfer", "Fives");
            aT("Sechser", "Sixes");
            aT("Dreierpasch", "3 of a kind");
            aT("Viererpasch", "4 of a kind");
            aT("Kleine Strasse", "Small straight");
            aT("Große Strasse", "Large straight");
            // These seventeen German labels are the same strings used as keys in
            // GameEventsManager.eventIdsToName and listed in GameEventsManager.idNames. They must
            // stay spelled identically in both files to name the same statistic. Note that the
            // straight labels here use ß, while the category names above spell Strasse, so the two
            // spellings are different strings.
            aT("Spiele gesamt", "total games");
            aT("Würfelversuche gesamt", "total dice rolls");
            aT("Punkte gesamt", "total points");
            aT("Punkte Einser", "points ones");
            aT("Punkte Zweier", "points twos");
            aT("Punkte Dreier", "points threes");
            aT("Punkte Vierer", "points fours");
            aT("Punkte Fünfer", "points fives");
            aT("Punkte Sechser", "points sixes");
            aT("Anzahl Full House", "total full house");
            aT("Anzahl Bonus", "total bonus");
            aT("Punkte Dreierpasch", "points 3 o.a. kind");
            aT("Punkte Viererpasch", "points 4 o.a. kind");
            aT("Anzahl kleine Straße", "total small straight");
            aT("Anzahl große Straße", "total large straight");
            aT("Anzahl Yatzys", "total yatzys");
            aT("Punkte Chance", "points chance");
            // "Punkte: " and "Punkte" differ only by the colon and trailing space, and are passed
            // as two separate German strings.
            aT("Punkte: ", "Points: ");
            aT("Punkte", "Points");
			aT("Würfeln", "Roll");
			aT("Wertung", "Scores");
			aT("Versuche", "Attempts");
			aT("Vollversion kaufen", "Buy no ads version");
			aT("Spielen", "Play");
			aT("Bestenlisten", "Leaderboards");
			aT("Erfolge", "Achievements");
			aT("nicht angemeldet", "not logged in");
			aT("Abmelden", "Log out");
			aT("Anmelden", "Log in");
			// "Ende" and "Beenden" further down both become Quit, but keep distinct German
			// strings.
			aT("Ende", "Quit");			
			aT("Tippen zum Beenden", "Tap to end");
			aT("Spielregeln", "How to play");
			aT("Zurück", "Back");
			aT("Anleitung", "Rules");
			aT("Würfeln Sie um zu beginnen", "roll the dices to start");
			aT("Behalten Sie passende Würfel", "keep appropriate dice");
			aT("würfeln sie weiter um das Ergebnis verbessern", "roll again to further improve your score");
			aT("Wählen Sie jede Kombination einmal", "Choose every combination once");
			aT("Spiel Statistiken","Game Statistics");
			aT("Lade ...","loading ...");
			aT("nur Vollversion","full version only");
			aT("Spieler","Player");
			aT(" Punkte beim Yatzy 3D!!"," points with Yatzy 3D!!");
			aT("Beenden","Quit");
			aT("Teilen","Share");
			aT("Verdoppelt","double score");
			aT("Extra Wurf","extra dice");
			aT("Wurf Streichen","cancel die roll");
			aT("Spielmodus","Game Mode");
            aT("Bewerten", "Rate");
            aT("Unterstütze mich", "Support Me");
            // Newlines and the "o " bullet markers are embedded in both strings. The five trailing
            // newlines appear in the German string and in the translation alike.
            aT("Wenn dir das Spiel gefällt, kannst Du die Entwicklung weiterer Features unterstützen indem du:\n\no ab und zu die Werbung klickst\no das Spiel im Play Store bewertest\no etwas auf Facebook sagst\no oder das Spiel kaufst\n\n\n\n\n", "If you like the game, you can support the development of new features by:\n\no clicking an advertisement once in a while\no rating the game in the Play Store\no saying something on Facebook \no or buying the game\n\n\n\n\n");
			aT("Bonus sammeln","Collect bonus");
			// The whole help text for collecting bonuses is a single German string, with its
			// blank-line paragraph breaks included in it.
			aT("Tippe auf den Bonus und wische in die Richtung, wohin die Würfel fallen sollen.\n\nWenn die Würfel den Bonus treffen, ist dieser aktiv.\n\nDer letzte Bonus ist der stärkste, mit ihm kannst du einen beliebigen Wurf noch einmal werfen und die Punkte zusätzlich sammeln. \n\nIm Gegensatz zu den anderen verfällt dieser Bonus nicht!","Tap on the bonus and swipe to the direction, the dice should roll.\n\nIf the dice hit the bonus, it will get active.\n\nThe last bonus is the most powerful, you can use it to count any throw again and collection additional points. \n\nThis bonus is stackable and only disappears on usage!");
			aT("Vielen Dank!","Thank you!");
			aT("Wischen Sie hier","Swipe here");
            aT("Titel ...", "title ...");
            aT("Abbrechen", "Cancel");
            aT("Senden", "Send");
            aT("Deine Nachricht ...", "Your message ...");
            aT("Gib dein Feedback", "Send your Feedback");
            // This one call spans two source lines. Both strings end with the same request about
            // which languages to write feedback in.
            aT("Dein Feedback ist wichtig - deine Privatsphäre auch. Diese Nachricht wird anonym verschickt. Wenn du gern eine Antwort möchtest schreibe eine E-Mail an: feedback@mail.example\n\nBitte schreibe in Deutsch oder Englisch.",
                "Your feedback is important to me to improve the game - your privacy matters more. This message is send anonymously. If you like to have a response write an e-mail to: feedback@mail.example\n\nPlease, write your feedback in english or german.");
            aT("Das hat leider nicht geklappt, warte 10 Minuten und versuch es nochmal oder schicke mir eine E-Mail.", "Sorry, that didn't work. Please wait 10 minutes or send me an e-mail.");
            aT("Vielen Dank für dein Feedback!", "Thank you for your feedback!");
			aT("Meinung","Feedback");
            // Both strings end with an unclosed <i> rich-text tag, kept at the same position in
            // the translation.
            aT("Ihr Rang in diesem Spielmodus ist <i>", "Your rank in this game mode is <i>");
            // This message and the next six run from first place down through the top 5, 15, 30,
            // 50 and 70 percent bands to having no online score. Each names the next title to
            // reach.
            aT("Sie sind der Beste - die Nummer Eins. Niemand hat mehr Punkte als Sie. Verteidigen Sie ihren Titel und bleiben Sie an der Spitze!", "You are the best - the one and only number one. Nobody has got more points than you! Defend your title and stay at the top!");
            aT("Sie gehören zu den Besten 5 Prozent aller Spieler. Steigen Sie noch eine Stufe auf - nur einer kann den einzigartigen Titel 'sagenumwobener Großmeister' erlangen.", "You are among the top 5 percent of all players. Level up one more time - only one can have the unique title 'mystical grandmaster'.");
            aT("Sie gehören zu den Besten 15 Prozent aller Spieler. Nicht viele schaffen es zum 'Meister' und nur die Besten können zu einem 'Großmeister' werden.", "You are among the top 15 percent of all players. Not many made it 'master' and only the best become 'grandmaster'.");
            aT("Sie gehören zu den Besten 30 Prozent aller Spieler. Verbessern Sie ihre Punktzahl weiter und werden Sie ein 'Meister' des Würfelns.", "You are among the top 30 percent of all players. Improve your score further and become a 'master' of the dices.");
            aT("Sie gehören zu den Besten 50 Prozent aller Spieler. Sie haben die Grundlagen des Spiel erlernt, haben Sie das Zeug zum 'Meister Anwärter'?", "You are among the top 50 percent of all players. You learned the basics of the game, do you have what it takes to become a 'master candidate'?");
            aT("Sie gehören zu den Besten 70 Prozent aller Spieler. Versuchen Sie höhere Kombinationen zu erreichen und den Bonus zu sammeln um weiter aufzusteigen.", "You are among the top 70 percent of all players. Try to get higher combinations and collect the bonus to level up further.");
            aT("Sie haben noch keine hohe Online-Punktzahl erreicht. Melden Sie sich an, starten Sie ein Spiel und versuchen Sie so viele Punkte wie möglich zu erzielen!", "You have not achieved a high online-score. Log in, start a game and try to make as many points as possible!");
            // Rank titles from highest to lowest, ending with the unranked label. The quoted
            // titles inside the English rank messages above match these translations.
            aT("sagenumwobener Großmeister", "mystical grandmaster");
            aT("Großmeister", "grandmaster");
            aT("Meister", "master");
            aT("Meister Anwärter", "master candidate");
            aT("Lehrling", "apprentice");
            // "Anwärter" is a separate German string from "Meister Anwärter", and is translated as
            // apprentice candidate.
            aT("Anwärter", "apprentice candidate");
            aT("ungewertet", "unranked");
            aT("Online-Rang", "Online Rank");
            aT("Ihr Rang bezieht sich auf die höchste, von Ihnen erreichte, Einzelspieler-Punktzahl während sie angemeldet waren.", "Your rank is related to the highest online-score you achieved during a single player game.");
            // Prompts shown while the other player acts in a multiplayer game, plus the challenge
            // heading and the mode name.
            aT("Dein Gegner ist dran", "It's your opponents turn");
            aT("Dein Gegner wählt eine Kombination", "Your opponent chooses a combination");
            aT("Gegner würfelt ...", "opponent rolls ...");
            aT("Herausforderung von ", "challange from ");
            aT("Mehrspieler", "Multiplayer");
        }

		/// <summary>
		/// Code for this table; DutchLocalisation overrides it.
		/// </summary>
		public override string getID () {
			return "en";
		}
	}
}
