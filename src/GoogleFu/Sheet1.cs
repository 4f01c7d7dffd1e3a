/*
 * A label table built once, on first access to Instance, as 77 rows numbered 0 to 76. Every row
 * starts out blank, and the rows given in labels then overwrite their slots. Each row is split on
 * "|": cell 0 is the row number and cells 1 to 8 are the labels for the eight language codes.
 * GetStringData turns a code into its column and returns the text in that cell.
 */
using System;
using System.Collections.Generic;

namespace GoogleFu
{
    /// <summary>
    /// The label table that the language switchers read: rows 0 to 76, one column per language
    /// code. Only the rows that a switcher reads hold labels; the others are empty.
    /// </summary>
    public class Sheet1
    {
        /// <summary>
        /// Null until Instance is first read; after that the same table is returned.
        /// </summary>
        private static Sheet1 instance;
        public readonly List<Sheet1Row> Rows = new List<Sheet1Row>();

        // row|tr|en|fr|de|es|it|ru|pt
        private static readonly string[] labels =
        {
            "0|OYNA|PLAY|JOUER|SPIELEN|JUGAR|GIOCA|ИГРАТЬ|JOGAR",
            "3|SATIN AL|BUY|ACHETER|KAUFEN|COMPRAR|COMPRA|КУПИТЬ|COMPRAR",
            "4|BAŞLA|START|DÉMARRER|STARTEN|EMPEZAR|INIZIA|СТАРТ|INICIAR",
            "6|AYARLAR|SETTINGS|RÉGLAGES|OPTIONEN|AJUSTES|OPZIONI|НАСТРОЙКИ|AJUSTES",
            "7|ÜCRETSİZ|FREE|GRATUIT|GRATIS|GRATIS|GRATIS|БЕСПЛАТНО|GRÁTIS",
            "8|HIZ|SPEED|VITESSE|TEMPO|VELOCIDAD|VELOCITÀ|СКОРОСТЬ|VELOCIDADE",
            "9|DİREKSİYON|STEERING|DIRECTION|LENKUNG|DIRECCIÓN|STERZO|РУЛЬ|DIREÇÃO",
            "14|GERİ|BACK|RETOUR|ZURÜCK|ATRÁS|INDIETRO|НАЗАД|VOLTAR",
            "27|YÜKLENİYOR|LOADING|CHARGEMENT|LADEN|CARGANDO|CARICAMENTO|ЗАГРУЗКА|CARREGANDO",
            "28|FREN|BRAKE|FREIN|BREMSE|FRENO|FRENO|ТОРМОЗ|FREIO",
            "29|YOL|ROAD|ROUTE|STRECKE|CARRETERA|STRADA|ДОРОГА|ESTRADA",
            "30|MOD|MODE|MODE|MODUS|MODO|MODALITÀ|РЕЖИМ|MODO",
            "31|MAKS. HIZ|TOP SPEED|VITESSE MAX|HÖCHSTTEMPO|VEL. MÁXIMA|VEL. MASSIMA|МАКС. СКОРОСТЬ|VEL. MÁXIMA",
            "32|YARIŞ|RACE|COURSE|RENNEN|CARRERA|GARA|ГОНКА|CORRIDA",
            "33|GÜNDÜZ|DAY|JOUR|TAG|DÍA|GIORNO|ДЕНЬ|DIA",
            "34|GECE|NIGHT|NUIT|NACHT|NOCHE|NOTTE|НОЧЬ|NOITE",
            "35|ŞEHİR|CITY|VILLE|STADT|CIUDAD|CITTÀ|ГОРОД|CIDADE",
            "36|ÇÖL|DESERT|DÉSERT|WÜSTE|DESIERTO|DESERTO|ПУСТЫНЯ|DESERTO",
            "39|SEÇ|SELECT|CHOISIR|WÄHLEN|ELEGIR|SCEGLI|ВЫБРАТЬ|ESCOLHER",
            "40|KİLİTLİ|LOCKED|VERROUILLÉ|GESPERRT|BLOQUEADO|BLOCCATO|ЗАКРЫТО|BLOQUEADO",
            "41|KOLAY|EASY|FACILE|LEICHT|FÁCIL|FACILE|ЛЕГКО|FÁCIL",
            "42|ZOR|HARD|DIFFICILE|SCHWER|DIFÍCIL|DIFFICILE|СЛОЖНО|DIFÍCIL",
            "43|KİLİDİ AÇ|UNLOCK|DÉBLOQUER|FREISCHALTEN|DESBLOQUEAR|SBLOCCA|ОТКРЫТЬ|DESBLOQUEAR",
            "44|NORMAL|NORMAL|NORMAL|NORMAL|NORMAL|NORMALE|НОРМАЛЬНО|NORMAL",
            "45|TRAFİK|TRAFFIC|TRAFIC|VERKEHR|TRÁFICO|TRAFFICO|ТРАФИК|TRÁFEGO",
            "46|SERBEST|FREE RIDE|BALADE|FREIE FAHRT|LIBRE|LIBERA|СВОБОДНО|LIVRE",
            "47|SÜRE|TIME|TEMPS|ZEIT|TIEMPO|TEMPO|ВРЕМЯ|TEMPO",
            "48|TUR|LAPS|TOURS|RUNDEN|VUELTAS|GIRI|КРУГИ|VOLTAS",
            "52|GELİŞTİR|UPGRADES|AMÉLIORER|TUNING|MEJORAS|MIGLIORA|УЛУЧШЕНИЯ|MELHORIAS",
            "53|MÜZİK|MUSIC|MUSIQUE|MUSIK|MÚSICA|MUSICA|МУЗЫКА|MÚSICA",
            "54|SES|SOUND|SON|TON|SONIDO|SUONO|ЗВУК|SOM",
            "55|GRAFİK|GRAPHICS|GRAPHISMES|GRAFIK|GRÁFICOS|GRAFICA|ГРАФИКА|GRÁFICOS",
            "56|ÇOK DÜŞÜK|VERY LOW|TRÈS BAS|SEHR NIEDRIG|MUY BAJO|MOLTO BASSA|ОЧЕНЬ НИЗКО|MUITO BAIXO",
            "57|DÜŞÜK|LOW|BAS|NIEDRIG|BAJO|BASSA|НИЗКО|BAIXO",
            "58|DİL|LANGUAGE|LANGUE|SPRACHE|IDIOMA|LINGUA|ЯЗЫК|IDIOMA",
            "59|ORTA|MEDIUM|MOYEN|MITTEL|MEDIO|MEDIA|СРЕДНЕ|MÉDIO",
            "60|YÜKSEK|HIGH|ÉLEVÉ|HOCH|ALTO|ALTA|ВЫСОКО|ALTO",
            "61|ULTRA|ULTRA|ULTRA|ULTRA|ULTRA|ULTRA|УЛЬТРА|ULTRA",
            "62|TEST|TEST|TEST|TEST|PRUEBA|PROVA|ТЕСТ|TESTE",
            "63|RENKLER|COLORS|COULEURS|FARBEN|COLORES|COLORI|ЦВЕТА|CORES",
            "64|LASTİKLER|TIRES|PNEUS|REIFEN|RUEDAS|GOMME|ШИНЫ|PNEUS",
            "65|EVET|YES|OUI|JA|SÍ|SÌ|ДА|SIM",
            "66|HAYIR|NO|NON|NEIN|NO|NO|НЕТ|NÃO",
            "70|TAMAM|OK|OK|OK|OK|OK|ОК|OK",
            "76|HADİ|GO|ALLEZ|LOS|VAMOS|VIA|ВПЕРЁД|VAI",
        };

        /// <summary>
        /// Filling every row first guarantees that each index from 0 to 76 exists before the
        /// labelled rows are set by index.
        /// </summary>
        private Sheet1()
        {
            for (int i = 0; i <= 76; i++)
            {
                // The text "5||||||||" splits into nine cells, the number and eight empty ones, so
                // a blank row answers "" for every code.
                Rows.Add(new Sheet1Row(i + "||||||||"));
            }
            foreach (string line in labels)
            {
                // The row number is the text before the first "|": "8|..." replaces Rows[8]. If
                // two lines share a number, the later one wins. A number above 76 throws here.
                Rows[int.Parse(line.Substring(0, line.IndexOf('|')))] = new Sheet1Row(line);
            }
        }

        public static Sheet1 Instance
        {
            get
            {
                // The first read builds the table.
                if (instance == null)
                {
                    instance = new Sheet1();
                }
                return instance;
            }
        }
    }

    public class Sheet1Row
    {
        /// <summary>
        /// The index in this array plus one is the cell number in a row.
        /// </summary>
        private static readonly string[] languages = { "tr", "en", "fr", "de", "es", "it", "ru", "pt" };
        private readonly string[] cells;

        public Sheet1Row(string line)
        {
            // The row number is kept as cell 0, which is why the language columns start at 1.
            cells = line.Split('|');
        }

        /// <summary>
        /// The label in the column of that language code; "" for a code that has no column.
        /// </summary>
        public string GetStringData(string colID)
        {
            int column = Array.IndexOf(languages, colID);
            // The lookup is case-sensitive: "de" gives column 3 and returns cells[4], while "DE"
            // finds no column and returns "".
            return column < 0 ? "" : cells[column + 1];
        }
    }
}
