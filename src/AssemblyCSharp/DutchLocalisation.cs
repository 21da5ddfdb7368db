/*
 * Dutch text table: a subclass of EnglishLocalisation whose constructor calls aT with pairs of a
 * German string and its Dutch wording, and whose getID override returns its own code. The base
 * constructor runs first, so the English pairs are passed to aT before any of these.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Only labels, prompts and menu entries appear here. German keys that the English constructor
    /// passes, such as the statistics labels and rank texts, are not repeated in this class.
    /// </summary>
    public class DutchLocalisation : EnglishLocalisation
    {
        public DutchLocalisation()
        {
            // Each first argument has to be the same German string, character for character, that
            // the English constructor uses for that text. This includes ellipses and trailing
            // blanks, as in "Punkte: ".
            aT("Wählen Sie eine Kombination", "Kies een combinatie");
            aT("Wischen Sie um zu würfeln", "Veeg over de dobbelstenen om te gooien");
            aT("Wischen Sie hier", "Veeg hier");
            aT("Wählen Sie eine Kombination oder würfeln Sie", "Kies een combinatie of gooi de dobbelstenen");
            aT("Brennt ...", "Brand...");
            aT("Würfeln ...", "Gooien...");
            aT("Spiel Beenden", "Spel beëndigen");
            aT("Weiter", "Verder");
            aT("Einser", "Eerste");
            aT("Zweier", "Tweede");
            aT("Dreier", "Derde");
            aT("Vierer", "Vierde");
            aT("Fünfer", "Vijfde");
            aT("Sechser", "Zesde");
            aT("Dreierpasch", "3 of a kind");
            aT("Viererpasch", "4 of a kind");
            aT("Kleine Strasse", "Kleine straat");
            aT("Große Strasse", "Grote straat");
            aT("Punkte: ", "Punten: ");
            aT("Punkte", "Punten");
            aT("Würfeln", "Gooien");
            aT("Wertung", "Rating");
            aT("Versuche", "Verzoek");
            aT("Vollversion kaufen", "Volledige versie kopen");
            aT("Spielen", "Spelen");
            aT("Bestenlisten", "Leaderbords");
            aT("Erfolge", "Prestaties");
            aT("nicht angemeldet", "Niet aangemeld");
            aT("Abmelden", "Afmelden");
            aT("Anmelden", "Aanmelden");
            aT("Ende", "Eind");
            aT("Spielregeln", "Instructies");
            aT("Tippen zum Beenden", "Klik om af te sluiten");
            aT("Zurück", "Vorig");
            aT("Anleitung", "Instructies");
            aT("Würfeln Sie um zu beginnen", "Gooi om te beginnen");
            aT("Behalten Sie passende Würfel", "Behoudt de passende dobbelstenen");
            aT("würfeln sie weiter um das Ergebnis verbessern", "Gooi nogmaals om je resultaat te verbeteren");
            aT("Wählen Sie jede Kombination einmal", "Kies je combinatie uit");
            aT("Spiel Statistiken", "Statistiek");
            aT("Lade ...", "Het laden ...");
            aT("nur Vollversion", "alleen volledige versie");
            aT("Spieler", "Speler");
            // The leading space and the exclamation marks are part of the German string, and the
            // Dutch text keeps the leading space too.
            aT(" Punkte beim Yatzy 3D!!", " Punten bij Yatzy 3D!!");
            aT("Beenden", "afrit");
            aT("Teilen", "aandeel");
            aT("Verdoppelt", "Verdubbelde");
            aT("Extra Wurf", "Extra dobbelen");
            aT("Wurf Streichen", "Verwijderen dobbel");
            aT("Spielmodus", "Game Mode");
            aT("Bewerten", "Evalueren");
            aT("Bonus sammeln", "Verzamelen van bonus");
            aT("Vielen Dank!", "Veel dank!");
            aT("Abbrechen", "Afbreken");
            aT("Senden", "Uitsturen");
            aT("Meinung", "Uw Mening");
        }

        /// <summary>
        /// Returns this table's code in place of the "en" that EnglishLocalisation.getID gives.
        /// </summary>
        public override string getID()
        {
            return "ne";
        }
    }
}
