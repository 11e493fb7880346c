/*
 * Maps string keys to display text and optional font-size overrides for eight languages, and picks
 * the table to use from a stored preference or, on first use, from the device language. Each
 * language is a static read-only dictionary from key to Content, built once when the class is
 * first touched. getDictionary and getLang both read the integer stored under the PlayerPrefs key
 * "lang", where -1 means nothing has been chosen yet. getDictionary also writes the detected value
 * back, and ChangeLang overwrites it. t turns a key into text through the chosen table, and
 * LangFontFixer turns a key plus a default size into a size passed through Tool.FontFixer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;

//language changes depending on the system language. This makes it easier to manage.
public class Language
{
    /// <summary>
    /// One table entry: a translated string and a font size that replaces the caller's size. A
    /// fontSize of 0 is read by LangFontFixer as "no override", so that entry falls back to
    /// whatever size the caller passes. Any nonzero value, including a negative one, counts as an
    /// override, because the only check made is != 0.
    /// </summary>
    public class Content
    {
        /// <summary>
        /// The string that t returns as it stands. Values may contain "\n" to force a line break in
        /// the displayed text, as in the "restartmenu" entries. No trimming or formatting is
        /// applied on the way out.
        /// </summary>
        public string text;
        public int fontSize = 0; //some languages may look better on different font sizes
        /// <summary>
        /// Used by table entries that need their own size. For example, the English "select" entry
        /// is built with 60, so while English is active LangFontFixer("select", n) ignores n and
        /// passes 60 to Tool.FontFixer.
        /// </summary>
        public Content(string text_, int fontSize_)
        {
            // Stored as given; the constructor does no validation, so an empty or null string
            // would later be returned by t unchanged.
            text = text_;
            // Any nonzero number here wins over the caller's size in LangFontFixer; passing 0
            // through this constructor behaves the same as the one-argument form.
            fontSize = fontSize_;
        }

        /// <summary>
        /// Used by most entries: the text gets no size of its own, and the caller's size decides.
        /// </summary>
        public Content(string text_)
        {
            text = text_;
            // Setting 0 is what marks the entry as having no override; LangFontFixer tests exactly
            // this value.
            fontSize = 0;
        }
    }

    private int lang;

    /// <summary>
    /// Default table. getDictionary starts from it, returns it for any device language that is not
    /// matched, and keeps it when a stored number fits no case. Keys are compared with the
    /// dictionary's default ordinal, case-sensitive string comparer, so "Welcome" would miss. Each
    /// key may appear only once per table: a repeated key in a collection initializer makes
    /// Dictionary.Add throw, which fails the static initialization of Language and every later use
    /// of the class. Its one size override is 60 on "select".
    /// </summary>
    static readonly Dictionary<string, Content> english = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("Welcome the Epic Bridge Builder !")},
         {"selectdevice",       new Content("Choose your device for the best experience.")},
         {"credits",            new Content("Credits")},
         {"achievement",        new Content("Achievements")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Design and Coding:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nby Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Game Select", 60)},
         {"classic",            new Content("Classic")},
         {"sandbox",            new Content("Sandbox")},
         {"special",            new Content("Special")},
         {"levelselect",        new Content("Level Select")},
         {"level",              new Content("Level")},
         {"yes",                new Content("Yes")},
         {"no",                 new Content("No")},
         {"next",               new Content("Next")},
         {"finish",             new Content("Finish")},
         {"before",             new Content("Previous")},
         {"restart",            new Content("Restart")},
         {"restartmenu",        new Content("Do you really want to start again?\nYour progress will be lost.")},
         {"quit",               new Content("Quit")},
         {"quitmenu",           new Content("Do you really want to go back to the main menu?\nYour progress will be lost.")},
         {"noask",              new Content("Don't ask again")},
         {"levelsuccessful",    new Content("Level Successful!")},
         {"finishedmenu",       new Content("Good Job")},
         {"finishedmenu2",      new Content("Level Finished")},
         {"levelfail",          new Content("Game Over!")},
         {"failedmenu",         new Content("You Failed")},
         {"failedmenu2",        new Content("Try Again?")},
         {"ratetheapp",         new Content("Rate the App")},
         {"ratetext",           new Content("We're glad you're enjoying! Please consider to rate us and give a review. It really helps a lot.")},
         {"later",              new Content("Later")},
         {"rate",               new Content("Rate !")},
         {"load",               new Content("Load")},
         {"loadmenu",           new Content("Do you really want to load the game?\nYour progress will be lost.")},
         {"save",               new Content("Save")},
         {"savemenu",           new Content("Your progress will be overwritten into an existing one. Do you want to continue?")},
         {"options",            new Content("Options")},
         {"optionsmenu",        new Content("Sound Level")},
         {"optionsmenu2",       new Content("Music Level")},
         {"optionsmenu3",       new Content("Quality Setting")},
         {"optionsmenu4",       new Content("Zoom Sensitivity")},
         {"optionsmenu5",       new Content("Touch Offset")},
         {"optionsmenu6",       new Content("Double Click Delete")},
         {"optionsmenu7",       new Content("Big User Interface")},
         {"tutorial",           new Content("Tutorial")},
         {"tutorial1",          new Content("Click and draw beams across the level.")},
         {"tutorial2",          new Content("Use triangles to make it solid.")},
         {"tutorial3",          new Content("Use solid or supportive materials whenever necessary.")},
         {"tutorial3a",         new Content("Supportive")},
         {"tutorial3b",         new Content("Solid")},
         {"tutorial4",          new Content("Click this button and test your awesome bridge.")},
         {"tutorial5",          new Content("Force, weak points if something goes wrong.")},
         {"tutorial6",          new Content("Use the erase/reverse button when you make mistakes.")},
         {"tutorial7",          new Content("Use save/load button when you build your masterpiece.")},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("Unlocked")},
         {"unlocked0",          new Content("Iron Unlocked !")},
         {"unlocked1",          new Content("Steel Unlocked !")},
         {"unlocked2",          new Content("Rope Unlocked !")},
         {"unlocked3",          new Content("Wire Unlocked !")},
         {"unlocked4",          new Content("Carbon-fiber Unlocked !")},
         {"unlocked_0",         new Content("Much stronger but also heavier. \nUse wisely.")},
         {"unlocked_1",         new Content("Much stronger, longer but costly.")},
         {"unlocked_2",         new Content("Stretches !")},
         {"unlocked_3",         new Content("More stiff! More powerfull!")},
         {"unlocked_4",         new Content("Springy, light !\nExtremely powerful!")},
         {"reward",             new Content("Reward")},
         {"result0",            new Content("Network Error!\nPlease try again later or check internet connection.")},
         {"result1",            new Content("Ads skipped!\nPlease watch the whole ads to get the prize.")},
         {"result2",            new Content("Reward Earned!")},
         {"result3",           new Content("Hint unlocked!")},
         {"achievement1",       new Content("Rookie: Defeat first 5 levels.")},
         {"achievement2",       new Content("Challenger: Defeat first 15 levels.")},
         {"achievement3",       new Content("Finisher: Defeat all classic levels.")},
         {"achievement4",       new Content("Hardcore: Defeat all classic levels and bonus levels.")},
         {"achievement5",       new Content("No rope: Defeat all levels while not using rope/wire.")},
         {"achievement6",       new Content("Collector: Defeat all levels with at least 2 star.")},
         {"achievement7",       new Content("Obsessive: Defeat all levels with 3 star.")},
         {"a_unlocked0",        new Content("Rookie")},
         {"a_unlocked1",        new Content("Challenger")},
         {"a_unlocked2",        new Content("Finisher")},
         {"a_unlocked3",        new Content("Hardcore")},
         {"a_unlocked4",        new Content("No rope")},
         {"a_unlocked5",        new Content("Collector")},
         {"a_unlocked6",        new Content("Obsessive")},
         {"warning0",           new Content("Draw some beams from anchor points.")},
         {"warning1",           new Content("Progress is saved.")},
         {"warning2",           new Content("Game loaded successfully.")},
         {"warning3",           new Content("Level successful.")},
         {"warning4",           new Content("That area is not allowed.")},
         {"warning5",           new Content("No money left.")},
         {"warning6",           new Content("All items removed.")},
         {"warning7",           new Content("No saved games.")},
         {"warning8",           new Content("Saved game corrupted.")},
         {"quittomain",         new Content("Do you want to close the game?")}
    };

    /// <summary>
    /// Turkish table, returned when the system language is Turkish or the stored number equals
    /// (int)Lang.TURKISH. Several entries carry overrides: "optionsmenu6" uses 55, "optionsmenu7"
    /// uses 50 and "result1" uses 45. So LangFontFixer("result1", 60) passes 45 to Tool.FontFixer
    /// here, but 60 under English. Some values, such as "tutorial8", "reward" and the "a_unlocked"
    /// entries, hold the same text as the English table, so t returns that text unchanged for
    /// Turkish.
    /// </summary>
    static readonly Dictionary<string, Content> turkish = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("Epic Bridge Builder'e hoşgeldiniz !")},
         {"selectdevice",       new Content("En iyi deneyim için kullandığınız cihazı seçin.")},
         {"credits",            new Content("Yapımcılar")},
         {"achievement",        new Content("Başarılar")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Tasarım ve Kodlama:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nBeste: Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Oyun Tipi")},
         {"classic",            new Content("Klasik")},
         {"sandbox",            new Content("Limitsiz")},
         {"special",            new Content("Özel")},
         {"levelselect",        new Content("Seviye Seç")},
         {"level",              new Content("Seviye")},
         {"yes",                new Content("Evet")},
         {"no",                 new Content("Hayır")},
         {"next",               new Content("İleri")},
         {"finish",             new Content("Bitir")},
         {"before",             new Content("Önceki")},
         {"restart",            new Content("Yeniden başlat")},
         {"restartmenu",        new Content("Yeniden başlamak istediğinizden emin misiniz?\nİlerlemeniz kaybolacak.")},
         {"quit",               new Content("Çıkış")},
         {"quitmenu",           new Content("Ana menüye dönmek istediğinizden emin misiniz?\nİlerlemeniz kaybolacak.")},
         {"noask",              new Content("Tekrar sorma")},
         {"levelsuccessful",    new Content("Oyun başarılı !")},
         {"finishedmenu",       new Content("Harika")},
         {"finishedmenu2",      new Content("Oyun tamamlandı")},
         {"levelfail",          new Content("Oyun Bitti !")},
         {"failedmenu",         new Content("Başaramadın")},
         {"failedmenu2",        new Content("Tekrar dene?")},
         {"ratetheapp",         new Content("Oy Verin")},
         {"ratetext",           new Content("Oyunu beğendiğini düşünüyoruz ! Lütfen daha kaliteli içerikler üretebilmemiz için oy vererek bize destek olun.")},
         {"later",              new Content("Sonra")},
         {"rate",               new Content("Oyla !")},
         {"load",               new Content("Yükle")},
         {"loadmenu",           new Content("Kaydedilmiş oyunu yüklemek istediğinizden emin misiniz?\nİlerlemeniz kaybolacak.")},
         {"save",               new Content("Kaydet")},
         {"savemenu",           new Content("İlerlemeniz kaydedilmiş oyunun üzerine yazılacak. Devam etmek istediğinize emin misiniz?")},
         {"options",            new Content("Seçenekler")},
         {"optionsmenu",        new Content("Ses Seviyesi")},
         {"optionsmenu2",       new Content("Müzik Seviyesi")},
         {"optionsmenu3",       new Content("Görüntü Kalitesi")},
         {"optionsmenu4",       new Content("Zoom hassasiyeti")},
         {"optionsmenu5",       new Content("Dokun. ofset")},
         {"optionsmenu6",       new Content("Çift tıklamayla silme",55)},
         {"optionsmenu7",       new Content("Büyük Kullanıcı Arayüzü",50)},
         {"tutorial",           new Content("Pratik")},
         {"tutorial1",          new Content("Bağlantı noktalarından yapılar çizin.")},
         {"tutorial2",          new Content("Üçgensel yapılar daha zor yıkılır.")},
         {"tutorial3",          new Content("Yerine göre sert yada destekleyici malzeme kullanın.")},
         {"tutorial3a",         new Content("Destekleyici")},
         {"tutorial3b",         new Content("Sert")},
         {"tutorial4",          new Content("Butona tıklayın ve tasarımınızı test edin.")},
         {"tutorial5",          new Content("Güçsüz noktaları güçlendirin.")},
         {"tutorial6",          new Content("Hata yaptığınızda silgi/geri alma butonlarını kullanın.")},
         {"tutorial7",          new Content("Kaydet ve yükle butonlarıyla tasarımlarınızı kaydedin.")},
         {"tutorial8" ,         new Content("Use the lifting force of the water to balance the bridge.") },
         {"unlocked",           new Content("Yeni Materyal")},
         {"unlocked0",          new Content("Demir kilidi açıldı!")},
         {"unlocked1",          new Content("Çelik kilidi açıldı !")},
         {"unlocked2",          new Content("Halat kilidi açıldı !")},
         {"unlocked3",          new Content("Çelik halat kilidi açıldı !")},
         {"unlocked4",          new Content("Karbon-fiber kilidi açıldı !")},
         {"unlocked_0" ,        new Content("Daha sağlam, fakat ağır. \nAkıllıca kullanın.") },
         {"unlocked_1" ,        new Content("Daha sağlam, uzun fakat pahalı.") },
         {"unlocked_2" ,        new Content("Esneyip darbeyi azaltır !") },
         {"unlocked_3" ,        new Content("Daha gergin! Daha dayanıklı!") },
         {"unlocked_4" ,        new Content("Elastik ve hafif !\nSon derece dayanıklı !") },
         {"reward",             new Content("Reward")},
         {"result0",            new Content("Bağlantı Hatası!\nLütfen daha sonra tekrar deneyin ve bağlantınızı kontrol edin.")},
         {"result1",            new Content("Reklam atlandı!\nÖdülü kazanmak için videonun tamamını izleyin.",45)},
         {"result2",            new Content("Ödül kazanıldı!")},
         {"result3",            new Content("İpucu açıldı!")},
         {"achievement1",       new Content("Çaylak: İlk 5 seviyeyi geç.")},
         {"achievement2",       new Content("Meydan okuyucu:İlk 15 seviyeyi geç.")},
         {"achievement3",       new Content("Bitirici: Bütün klasik bölümleri geç.")},
         {"achievement4",       new Content("Çetin ceviz: Bütün klasik bölümleri ve bonus bölümleri geç.")},
         {"achievement5",       new Content("Halatsız: Bütün klasik bölümleri halatsız geç.")},
         {"achievement6",       new Content("Koleksiyoncu: Bütün bölümleri en az 2 yıldızla geç.") },
         {"achievement7",       new Content("Takıntılı: Bütün bölümleri 3 yıldızla geç.") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"warning0" ,new Content("Bağlantı noktalarından ışınlar çizin.")},
         {"warning1" ,new Content("İlerleme kaydedildi.")},
         {"warning2" ,new Content("Oyun başarıyla yüklendi.")},
         {"warning3" ,new Content("Seviye başarılı.")},
         {"warning4" ,new Content("Bu alana izin verilmiyor.")},
         {"warning5" ,new Content("Bütçe yetersiz.")},
         {"warning6" ,new Content("Seviye Temizlendi.")},
         {"warning7" ,new Content("Kaydedilmiş oyun yok.")},
         {"warning8" ,new Content("Kaydedilmiş oyun hatalı.")},
         {"quittomain",         new Content("Oyunu kapatmak istiyor musun?")}
    };

    /// <summary>
    /// German table. It has the most overrides so far, ranging from 30 to 50: "noask" is 30,
    /// "optionsmenu6" is 40, and "tutorial2" and "tutorial3" are 50. A call LangFontFixer("noask",
    /// 48) therefore yields Tool.FontFixer(30) under German, while under Turkish, where "noask" has
    /// no override, it yields Tool.FontFixer(48). Every key a screen asks for must be present here
    /// too, or t logs and returns null for German players only.
    /// </summary>
    static readonly Dictionary<string, Content> german = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("Willkommen beim Epic Bridge Builder!")},
         {"selectdevice",       new Content("Wählen Sie Ihr Gerät für die beste Erfahrung.")},
         {"credits",            new Content("Kredite")},
         {"achievement",        new Content("Erreichung")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Design und Codierung:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nvon Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Spieltyp")},
         {"classic",            new Content("Klassisch")},
         {"sandbox",            new Content("Sandkasten")},
         {"special",            new Content("Besondere")},
         {"levelselect",        new Content("Ebenenauswahl")},
         {"level",              new Content("Niveau")},
         {"yes",                new Content("Ja")},
         {"no",                 new Content("Nein")},
         {"next",               new Content("Nächste")},
         {"finish",             new Content("Finish")},
         {"before",             new Content("Bisherige")},
         {"restart",            new Content("Neustart")},
         {"restartmenu",        new Content("Willst du wirklich neu anfangen?\nDein Fortschritt wird verloren gehen.")},
         {"quit",               new Content("Verlassen")},
         {"quitmenu",           new Content("Willst du wirklich zum Hauptmenü zurückkehren?\nDein Fortschritt wird verloren gehen.")},
         {"noask",              new Content("Frag nicht noch einmal",30)},
         {"levelsuccessful",    new Content("Stufe Erfolgreich !")},
         {"finishedmenu",       new Content("Gut gemacht")},
         {"finishedmenu2",      new Content("Level abgeschlossen")},
         {"levelfail",          new Content("Spiel ist aus !")},
         {"failedmenu",         new Content("Gescheitert")},
         {"failedmenu2",        new Content("Versuch es noch einmal ?")},
         {"ratetheapp",         new Content("Bewerten Sie die App")},
         {"ratetext",           new Content("Wir freuen uns, dass es dir Spaß macht! Bitte beachten Sie, uns zu bewerten und eine Bewertung geben. Es hilft sehr viel.")},
         {"later",              new Content("Später")},
         {"rate",               new Content("Rate !")},
         {"load",               new Content("Laden")},
         {"loadmenu",           new Content("Willst du wirklich Spiel laden?\nDein Fortschritt wird verloren gehen.")},
         {"save",               new Content("Speichern")},
         {"savemenu",          new Content("Dein Fortschritt wird in einen bestehenden überschrieben. Möchtest du fortfahren?")},
         {"options",            new Content("Optionen")},
         {"optionsmenu",        new Content("Lautstärke")},
         {"optionsmenu2",       new Content("Musik Schallpegel")},
         {"optionsmenu3",       new Content("Qualitätseinstellung")},
         {"optionsmenu4",       new Content("Zoomempfindlichkeit")},
         {"optionsmenu5",       new Content("Touch Offset")},
         {"optionsmenu6",       new Content("Doppelklicken Sie auf Löschen",40)},
         {"optionsmenu7",       new Content("Große Benutzeroberfläche",45)},
         {"tutorial",           new Content("Anleitung")},
         {"tutorial1",          new Content("Zeichnen Sie Strukturen von Ankerpunkten.")},
         {"tutorial2",          new Content("Dreiecksstrukturen sind schwieriger zu zerstören.",50)},
         {"tutorial3",          new Content("Verwenden Sie je nach Standort hartes oder unterstützendes Material.",50)},
         {"tutorial3a",         new Content("Unterstützend")},
         {"tutorial3b",         new Content("Starr")},
         {"tutorial4",          new Content("Klicken Sie auf den Button und testen Sie Ihr Design.")},
         {"tutorial5",          new Content("Stärken Sie die Schwachstellen.")},
         {"tutorial6",          new Content("Verwenden Sie die Radiergummi / Rückgängig-Tasten, wenn Sie einen Fehler machen.",45)},
         {"tutorial7",          new Content("Speichern Sie Ihre Entwürfe mit den Schaltflächen Speichern und Laden.")},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("Entsperrt")},
         {"unlocked0",          new Content("Eisen entriegelt !")},
         {"unlocked1",          new Content("Stahl entriegelt !")},
         {"unlocked2",          new Content("Rope entriegelt !")},
         {"unlocked3",          new Content("Draht entsperrt !")},
         {"unlocked4",          new Content("Kohlefaser entsperrt !")},
         {"unlocked_0" ,        new Content("Viel stärker aber auch schwerer.\nVerwenden Sie weise.") },
         {"unlocked_1" ,        new Content("Viel stärker, länger aber teuer.") },
         {"unlocked_2" ,        new Content("Dehnt aus !") },
         {"unlocked_3" ,        new Content("Mehr Zeug ! Stärker !") },
         {"unlocked_4" ,        new Content("Springy, Licht!\nExtrem leistungsfähig!") },
         {"reward",             new Content("Reward")},
         {"result0",            new Content("Netzwerkfehler!\nBitte versuche es später noch einmal oder überprüfe die Internetverbindung.")},
         {"result1",            new Content("Anzeigen wurden übersprungen!\nBitte achten Sie auf ganze Anzeigen, um den Preis zu erhalten.")},
         {"result2",            new Content("Belohnung verdient!")},
         {"result3",           new Content("Hint unlocked!")},
         {"achievement1",       new Content("Rookie: Besiege die ersten 5 Level.")},
         {"achievement2",       new Content("Herausforderer: Besiege die ersten 15 Level.")},
         {"achievement3",       new Content("Finisher: Besiege alle klassischen Level.")},
         {"achievement4",       new Content("Hardcore: Besiege alle klassischen Level und Bonuslevels.")},
         {"achievement5",       new Content("Kein Seil: Besiege alle Level ohne Seil / Draht.")},
         {"achievement6",       new Content("Sammler: Besiege alle Level mit mindestens 2 Sternen.") },
         {"achievement7",       new Content("Obsessive: Besiege alle Levels mit 3 Sternen.") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"warning0" ,new Content("Zeichnen Sie einige Strahlen von Ankerpunkten.")},
         {"warning1" ,new Content("Fortschritt wird gespeichert.")},
         {"warning2" ,new Content("Spiel wurde erfolgreich geladen.")},
         {"warning3" ,new Content("Ebene erfolgreich.")},
         {"warning4" ,new Content("Dieser Bereich ist nicht erlaubt.")},
         {"warning5" ,new Content("Kein Geld übrig.")},
         {"warning6" ,new Content("Alle Artikel wurden entfernt.")},
         {"warning7" ,new Content("Keine gespeicherten Spiele.")},
         {"warning8" ,new Content("Gespeichertes Spiel beschädigt.")},
         {"quittomain",         new Content("Möchten Sie das Spiel beenden?")}
     };

    /// <summary>
    /// Russian table. The three navigation entries "next", "finish" and "before" share an override
    /// of 35, and several long tutorial and result lines use 40 or 45. Its "a_unlocked" block sits
    /// before "reward" rather than after the achievement entries. Entry order carries no meaning,
    /// because lookups go by key, so entries can be rearranged freely as long as no key is
    /// repeated.
    /// </summary>
    static readonly Dictionary<string, Content> russian = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("Добро пожаловать в Epic Bridge Builder!")},
         {"selectdevice",       new Content("Выберите свое устройство для лучшего опыта.")},
         {"credits",            new Content("Кредиты")},
         {"achievement",        new Content("достижение")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Дизайн и кодирование:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nby Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Выбор игры")},
         {"classic",            new Content("Классический")},
         {"sandbox",            new Content("Песочница")},
         {"special",            new Content("особый")},
         {"levelselect",        new Content("Выбор уровня")},
         {"level",              new Content("уровень")},
         {"yes",                new Content("да")},
         {"no",                 new Content("нет")},
         {"next",               new Content("следующий",35)},
         {"finish",             new Content("Конец",35)},
         {"before",             new Content("предыдущий",35)},
         {"restart",            new Content("Перезапуск")},
         {"restartmenu",        new Content("Вы действительно хотите начать все заново?\nВаш прогресс будет потерян.")},
         {"quit",               new Content("Уволиться")},
         {"quitmenu",           new Content("Вы действительно хотите вернуться в главное меню?\nВаш прогресс будет потерян.")},
         {"noask",              new Content("Не спрашивайте снова",30)},
         {"levelsuccessful",    new Content("Уровень успешный!")},
         {"finishedmenu",       new Content("Отличная работа")},
         {"finishedmenu2",      new Content("Уровень завершен")},
         {"levelfail",          new Content("Игра закончена !")},
         {"failedmenu",         new Content("Вы провалились.")},
         {"failedmenu2",        new Content("Попробуй еще раз ?")},
         {"ratetheapp",         new Content("оцените приложение")},
         {"ratetext",           new Content("Мы рады, что вам понравилось! Пожалуйста, оцените нас и дайте обзор. Это действительно помогает.")},
         {"later",              new Content("Позже")},
         {"rate",               new Content("голос !")},
         {"load",               new Content("Загрузить")},
         {"loadmenu",           new Content("Вы действительно хотите загрузить игру? \nВаш прогресс будет потерян.")},
         {"save",               new Content("Сохранить")},
         {"savemenu",           new Content("Ваш прогресс будет перезаписан в существующую. Вы хотите продолжить?")},
         {"options",            new Content("Опции")},
         {"optionsmenu",        new Content("Уровень звука")},
         {"optionsmenu2",       new Content("Уровень музыки")},
         {"optionsmenu3",       new Content("Настройка качества")},
         {"optionsmenu4",       new Content("Чувствительность зума")},
         {"optionsmenu5",       new Content("офсет")},
         {"optionsmenu6",       new Content("Дважды нажмите Удалить",40)},
         {"optionsmenu7",       new Content("Большой пользовательский интерфейс", 35)},
         {"tutorial",           new Content("инструкции")},
         {"tutorial1",          new Content("Нарисуйте структуры из опорных точек.",45)},
         {"tutorial2",          new Content("Треугольные структуры сложнее разрушить.",40)},
         {"tutorial3",          new Content("Используйте жесткий или вспомогательный материал в зависимости от местоположения.",45)},
         {"tutorial3a",         new Content("поддержки")},
         {"tutorial3b",         new Content("жесткий")},
         {"tutorial4",          new Content("Нажмите кнопку и проверьте свой дизайн.")},
         {"tutorial5",          new Content("Укрепление слабых мест.")},
         {"tutorial6",          new Content("Используйте кнопки стирания / отмена, когда вы совершаете ошибку.",45)},
         {"tutorial7",          new Content("Сохраните свои проекты с помощью кнопок «Сохранить и загрузить».",45)},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("разблокирована")},
         {"unlocked0",          new Content("Утюг разблокирован!")},
         {"unlocked1",          new Content("Сталь разблокирована!")},
         {"unlocked2",          new Content("Веревка разблокирована!")},
         {"unlocked3",          new Content("Провод разблокирован!")},
         {"unlocked4",          new Content("Углеродное волокно разблокировано!",50)},
         {"unlocked_0" ,        new Content("Гораздо сильнее, но и тяжелее.\nИспользуйте разумно.") },
         {"unlocked_1" ,        new Content("Гораздо прочнее, дольше, но дорого.") },
         {"unlocked_2" ,        new Content("он растягивается!") },
         {"unlocked_3" ,        new Content("Более жесткий! Более могущественный!") },
         {"unlocked_4" ,        new Content("Пружинный, легкий! \n Чрезвычайно мощный.") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"reward",             new Content("Reward")},
         {"result0",            new Content("Ошибка сети! \nПожалуйста, попробуйте еще раз позже или проверьте подключение к Интернету.",45)},
         {"result1",            new Content("Объявления пропущены! Пожалуйста, смотрите все объявления, чтобы получить приз.",45)},
         {"result2",            new Content("Награда заработала!")},
         {"result3",            new Content("Hint unlocked!")},
         {"achievement1",       new Content("Rookie: Победите первые 5 уровней.")},
         {"achievement2",       new Content("Челленджер: Поражение, первые 15 уровней.")},
         {"achievement3",       new Content("Финишер: Поражение, все классические уровни.")},
         {"achievement4",       new Content("Hardcore: Поражение, все классические уровни и уровни бонусов.")},
         {"achievement5",       new Content("Нет веревки: Победите, все уровни, не используя веревку / провод.")},
         {"achievement6",       new Content("Коллекционер: Поражение, все уровни не менее 2 звезд.") },
         {"achievement7",       new Content("Навязчивый: Поражение, все уровни с 3 звездами.") },
         {"warning0" ,new Content("Нарисуйте несколько лучей из точек соединения.")},
         {"warning1" ,new Content("Прогресс сохраняется в памяти.")},
         {"warning2" ,new Content("Игра загружена успешно.")},
         {"warning3" ,new Content("Уровень успешный.")},
         {"warning4" ,new Content("Эта область не допускается.")},
         {"warning5" ,new Content("Денег нет.")},
         {"warning6" ,new Content("Все предметы удалены.")},
         {"warning7" ,new Content("Нет сохраненных игр.")},
         {"warning8" ,new Content("Сохраненная игра повреждена.")},
         {"quittomain",         new Content("Вы хотите закрыть игру?")}
    };

    /// <summary>
    /// Spanish table, chosen for SystemLanguage.Spanish or a stored (int)Lang.SPANISH. Overrides of
    /// 45 or 50 are set on the options, tutorial and unlock entries whose text is longer. Entries
    /// built with the one-argument constructor, such as "welcome", follow the caller's size.
    /// </summary>
    static readonly Dictionary<string, Content> spanish = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("¡Bienvenido al constructor de puentes épico!")},
         {"selectdevice",       new Content("Elige tu dispositivo para la mejor experiencia.")},
         {"credits",            new Content("Créditos")},
         {"achievement",        new Content("Logro")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Diseño y Codificación:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nby Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Tipo de juego")},
         {"classic",            new Content("Clásico")},
         {"sandbox",            new Content("Salvadera")},
         {"special",            new Content("Especial")},
         {"levelselect",        new Content("Nivel seleccionado")},
         {"level",              new Content("Nivel")},
         {"yes",                new Content("Sí")},
         {"no",                 new Content("No")},
         {"next",               new Content("Siguiente")},
         {"finish",             new Content("Terminar")},
         {"before",             new Content("Anterior")},
         {"restart",            new Content("Reiniciar")},
         {"restartmenu",        new Content("¿De verdad quieres comenzar de nuevo?\nTu progreso se perderá.")},
         {"quit",               new Content("Quit")},
         {"quitmenu",           new Content("¿Realmente quieres volver al menú principal?\nTu progreso se perderá.")},
         {"noask",              new Content("No preguntes de nuevo")},
         {"levelsuccessful",    new Content("Nivel exitoso !")},
         {"finishedmenu",       new Content("Buen trabajo")},
         {"finishedmenu2",      new Content("Nivel terminado")},
         {"levelfail",          new Content("Juego terminado !")},
         {"failedmenu",         new Content("Fallaste")},
         {"failedmenu2",        new Content("Inténtalo de nuevo ?")},
         {"ratetheapp",         new Content("Califica la aplicación")},
         {"ratetext",           new Content("¡Nos alegra que estés disfrutando! Por favor considere calificarnos y dar una revisión. Realmente ayuda mucho.")},
         {"later",              new Content("Luego")},
         {"rate",               new Content("Tarifa !")},
         {"load",               new Content("Carga")},
         {"loadmenu",           new Content("¿De verdad quieres cargar el juego?\nTu progreso se perderá.")},
         {"save",               new Content("Save")},
         {"savemenu",           new Content("Su progreso se sobrescribirá en uno existente. ¿Quieres continuar?")},
         {"options",            new Content("Opciones")},
         {"optionsmenu",        new Content("Nivel de sonido")},
         {"optionsmenu2",       new Content("Nivel de musica")},
         {"optionsmenu3",       new Content("Ajuste de calidad")},
         {"optionsmenu4",       new Content("Sensibilidad de zoom")},
         {"optionsmenu5",       new Content("Toque Offset")},
         {"optionsmenu6",       new Content("Eliminar cuando haga doble clic",45)},
         {"optionsmenu7",       new Content("Gran interfaz de usuario",50)},
         {"tutorial",           new Content("Tutorial")},
         {"tutorial1",          new Content("Dibujar estructuras desde puntos de anclaje.")},
         {"tutorial2",          new Content("Las estructuras triangulares son más difíciles de destruir.",45)},
         {"tutorial3",          new Content("Use material rígido o de apoyo según sea apropiado.")},
         {"tutorial3a",         new Content("Apoyando")},
         {"tutorial3b",         new Content("Duro")},
         {"tutorial4",          new Content("Haz clic en el botón y prueba tu diseño.")},
         {"tutorial5",          new Content("Fortalecer los puntos débiles.")},
         {"tutorial6",          new Content("Use los botones de borrar / deshacer cuando cometa un error.")},
         {"tutorial7",          new Content("Guarde sus diseños con los botones Guardar y Cargar.")},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("Desbloqueado")},
         {"unlocked0",          new Content("Hierro desbloqueado!")},
         {"unlocked1",          new Content("Acero desbloqueado!")},
         {"unlocked2",          new Content("Cuerda desbloqueada!")},
         {"unlocked3",          new Content("Alambre desbloqueado!")},
         {"unlocked4",          new Content("Fibra de carbono desbloqueado!",50)},
         {"unlocked_0" ,        new Content("Mucho más fuerte pero también más pesado.\nUtilice sabiamente.",45) },
         {"unlocked_1" ,        new Content("Mucho más fuerte, más largo pero costoso.") },
         {"unlocked_2" ,        new Content("Estiramientos !") },
         {"unlocked_3" ,        new Content("¡Más rígido! ¡Más poderoso!") },
         {"unlocked_4" ,        new Content("Springy, ¡liviano! ¡Extremadamente poderoso!") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"reward",             new Content("Reward")},
         {"result0",            new Content("¡Error de red!\nVuelve a intentarlo más tarde o comprueba la conexión a Internet.")},
         {"result1",            new Content("¡Publicidad omitida!\nPor favor vea el anuncio completo para obtener el premio.")},
         {"result2",            new Content("Recompensa ganada!")},
         {"result3",            new Content("Hint unlocked!")},
         {"achievement1",       new Content("Novato: Derrota a los primeros 5 niveles.")},
         {"achievement2",       new Content("Challenger: Derrota primeros 15 niveles.")},
         {"achievement3",       new Content("Acabadora: Derrota a todos los niveles clásicos.")},
         {"achievement4",       new Content("Hardcore: Derrota a todos los niveles clásicos y niveles de bonificación.")},
         {"achievement5",       new Content("Sin cuerda: Derrota todos los niveles mientras no uses cuerda / cable.")},
         {"achievement6",       new Content("Coleccionista: Derrota todos los niveles con al menos 2 estrellas."  )},
         {"achievement7",       new Content("Obsesivo: Derrota todos los niveles con 3 estrellas." ) },
         {"warning0" ,new Content("Dibuja algunas vigas desde los puntos de anclaje.")},
         {"warning1" ,new Content("El progreso se guarda.")},
         {"warning2" ,new Content("Juego cargado correctamente.")},
         {"warning3" ,new Content("Nivel exitoso.")},
         {"warning4" ,new Content("Esa zona no está permitida.")},
         {"warning5" ,new Content("No queda más dinero.")},
         {"warning6" ,new Content("Todos los elementos eliminados.")},
         {"warning7" ,new Content("No hay partidas guardadas.")},
         {"warning8" ,new Content("Juego guardado corrompido.")},
         {"quittomain",         new Content("¿Quieres cerrar el juego?")}
    };

    /// <summary>
    /// French table. Overrides include 40 on "noask", 45 on "ratetext" and "tutorial2", and 50 on
    /// several option, tutorial and unlock lines. A value written without "\n", such as
    /// "unlocked_0" here, displays as one line unless the UI wraps it. The table holds only text,
    /// not layout.
    /// </summary>
    static readonly Dictionary<string, Content> french = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("Bienvenue à Epic Bridge Builder!")},
         {"selectdevice",       new Content("Choisissez votre appareil pour la meilleure expérience.")},
         {"credits",            new Content("Crédits")},
         {"achievement",        new Content("Succès")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Conception et codage:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nby Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Sélection de jeu")},
         {"classic",            new Content("Classique")},
         {"sandbox",            new Content("Bac à sable")},
         {"special",            new Content("Spécial")},
         {"levelselect",        new Content("Niveau Select")},
         {"level",              new Content("Niveau")},
         {"yes",                new Content("Oui")},
         {"no",                 new Content("Non")},
         {"next",               new Content("Suivant")},
         {"finish",             new Content("Terminer")},
         {"before",             new Content("Précédent")},
         {"restart",            new Content("Redémarrer")},
         {"restartmenu",        new Content("Voulez-vous vraiment recommencer?\nVos progrès seront perdus.")},
         {"quit",               new Content("Quitter")},
         {"quitmenu",           new Content("Voulez-vous vraiment revenir au menu principal?\nVos progrès seront perdus.")},
         {"noask",              new Content("Ne demande plus",40)},
         {"levelsuccessful",    new Content("Niveau réussi !")},
         {"finishedmenu",       new Content("Bon travail")},
         {"finishedmenu2",      new Content("Niveau Terminé")},
         {"levelfail",          new Content("Jeu terminé !")},
         {"failedmenu",         new Content("Vous avez échoué")},
         {"failedmenu2",        new Content("Réessayer ?")},
         {"ratetheapp",         new Content("Évaluer l'application")},
         {"ratetext",           new Content("Nous sommes heureux que vous appréciez! S'il vous plaît envisager de nous évaluer et donner un avis. Cela aide vraiment beaucoup.",45)},
         {"later",              new Content("Plus tard")},
         {"rate",               new Content("Rate !")},
         {"load",               new Content("Chargement")},
         {"loadmenu",           new Content("Voulez-vous vraiment charger le jeu?\nVos progrès seront perdus.")},
         {"save",               new Content("Sauvegarder")},
         {"savemenu",           new Content("Vos progrès seront écrasés dans ceux existants. Voulez-vous continuer?")},
         {"options",            new Content("Les options")},
         {"optionsmenu",        new Content("Niveau Sonore")},
         {"optionsmenu2",       new Content("Niveau de musique")},
         {"optionsmenu3",       new Content("Paramètres de qualité")},
         {"optionsmenu4",       new Content("Sensibilité au zoom")},
         {"optionsmenu5",       new Content("Touchez Offset")},
         {"optionsmenu6",       new Content("Double-cliquez supprimer",50)},
         {"optionsmenu7",       new Content("Grande interface utilisateur",50)},
         {"tutorial",           new Content("Didacticiel")},
         {"tutorial1",          new Content("Dessinez des structures à partir de points d'ancrage.")},
         {"tutorial2",          new Content("Les structures triangulaires sont plus difficiles à détruire.",45)},
         {"tutorial3",          new Content("Utilisez du matériel dur ou de soutien selon l'endroit.")},
         {"tutorial3a",         new Content("Soutien")},
         {"tutorial3b",         new Content("Solide")},
         {"tutorial4",          new Content("Cliquez sur le bouton et testez votre conception.")},
         {"tutorial5",          new Content("Renforcer les points faibles.")},
         {"tutorial6",          new Content("Utilisez les boutons gomme / inverser lorsque vous faites une erreur.",50)},
         {"tutorial7",          new Content("Utilisez le bouton Enregistrer / Charger lorsque vous créez votre chef-d’œuvre.",50)},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("Débloqué")},
         {"unlocked0",          new Content("Fer débloqué!")},
         {"unlocked1",          new Content("Acier débloqué!")},
         {"unlocked2",          new Content("Corde débloquée!")},
         {"unlocked3",          new Content("Fil débloqué!")},
         {"unlocked4",          new Content("La fibre de carbone débloquée!",50)},
         {"unlocked_0" ,        new Content("Beaucoup plus fort mais aussi plus lourd.Utilisez sagement.") },
         {"unlocked_1" ,        new Content("Beaucoup plus fort, plus long mais coûteux.") },
         {"unlocked_2" ,        new Content("S'étire! !") },
         {"unlocked_3" ,        new Content("Plus raide! Plus puissant!") },
         {"unlocked_4" ,        new Content("Springy, léger.\nExtrêmement puissant!") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"reward",             new Content("Reward")},
         {"result0",            new Content("Erreur réseau!\nVeuillez réessayer plus tard ou vérifiez la connexion Internet.")},
         {"result1",            new Content("Annonces ignorées!\nS'il vous plaît regarder les annonces entières pour obtenir le prix.")},
         {"result2",            new Content("Récompense gagnée!")},
         {"result3",            new Content("Hint unlocked!")},
         {"achievement1",       new Content("Recrue: Battez les 5 premiers niveaux.")},
         {"achievement2",       new Content("Challenger: Battez les 15 premiers niveaux.")},
         {"achievement3",       new Content("Finisher: Battez tous les niveaux classiques.")},
         {"achievement4",       new Content("Hardcore: Battez tous les niveaux classiques et les niveaux bonus.")},
         {"achievement5",       new Content("Pas de corde: éliminez tous les niveaux sans utiliser de corde / fil.")},
         {"achievement6",       new Content("Collecteur: vaincre tous les niveaux avec au moins 2 étoiles." )},
         {"achievement7",       new Content("Obsessive: vaincre tous les niveaux avec 3 étoiles." ) },
         {"warning0" ,new Content("Tracez des poutres à partir des points d’ancrage.")},
         {"warning1" ,new Content("Le progrès est enregistré.")},
         {"warning2" ,new Content("Jeu chargé avec succès.")},
         {"warning3" ,new Content("Niveau réussi.")},
         {"warning4" ,new Content("Cette zone n'est pas autorisée.")},
         {"warning5" ,new Content("Pas d'argent.")},
         {"warning6" ,new Content("Tous les articles enlevés.")},
         {"warning7" ,new Content("Aucune partie sauvegardée.")},
         {"warning8" ,new Content("Jeu sauvegardé corrompu.")},
         {"quittomain",         new Content("Voulez-vous fermer le jeu?")}
    };

    /// <summary>
    /// Portuguese table. It sets 40 on "later" and 30 on "noask" along with several 45 and 50
    /// overrides, so LangFontFixer("later", 55) yields Tool.FontFixer(40) here and
    /// Tool.FontFixer(55) under English.
    /// </summary>
    static readonly Dictionary<string, Content> portuguese = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("Bem vindo ao Epic Bridge Builder!")},
         {"selectdevice",       new Content("Escolha o seu dispositivo para a melhor experiência.")},
         {"credits",            new Content("Créditos")},
         {"achievement",        new Content("Realização")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("Design e Codificação:\nJordan Vale")},
         {"kevin",              new Content("“Drankin Song”\nby Kevin MacLeod (CC: 3.0)")},
         {"select",             new Content("Seleção de Jogos")},
         {"classic",            new Content("Clássico")},
         {"sandbox",            new Content("Caixa de areia")},
         {"special",            new Content("Especial")},
         {"levelselect",        new Content("Seleção de nível")},
         {"level",              new Content("Nível")},
         {"yes",                new Content("Sim")},
         {"no",                 new Content("Não")},
         {"next",               new Content("Próximo")},
         {"finish",             new Content("Terminar")},
         {"before",             new Content("Anterior")},
         {"restart",            new Content("Reiniciar")},
         {"restartmenu",        new Content("Você realmente quer começar de novo?\nSeu progresso será perdido.")},
         {"quit",               new Content("Quit")},
         {"quitmenu",           new Content("Você realmente quer voltar ao menu principal?\nSeu progresso será perdido.")},
         {"noask",              new Content("Não pergunte novamente",30)},
         {"levelsuccessful",    new Content("Nível bem sucedido!")},
         {"finishedmenu",       new Content("Bom trabalho")},
         {"finishedmenu2",      new Content("Nível finalizado")},
         {"levelfail",          new Content("Fim de jogo !")},
         {"failedmenu",         new Content("Você falhou")},
         {"failedmenu2",        new Content("Tente novamente ?")},
         {"ratetheapp",         new Content("Avalie o aplicativo")},
         {"ratetext",           new Content("Estamos felizes que você esteja curtindo! Por favor, considere nos avaliar e dar uma revisão. Isso realmente ajuda muito.",45)},
         {"later",              new Content("Mais tarde",40)},
         {"rate",               new Content("Avalie !")},
         {"load",               new Content("Carga")},
         {"loadmenu",           new Content("Você realmente quer carregar o jogo?\nSeu progresso será perdido.")},
         {"save",               new Content("Salve")},
         {"savemenu",           new Content("Seu progresso será substituído por um já existente. Você quer continuar?")},
         {"options",            new Content("Opções")},
         {"optionsmenu",        new Content("Nível de som")},
         {"optionsmenu2",       new Content("Nível musical")},
         {"optionsmenu3",       new Content("Configuração de qualidade")},
         {"optionsmenu4",       new Content("Sensibilidade de zoom")},
         {"optionsmenu5",       new Content("Toque Offset")},
         {"optionsmenu6",       new Content("Clique duas vezes em excluir",45)},
         {"optionsmenu7",       new Content("Interface de usuário maior",50)},
         {"tutorial",           new Content("Tutorial")},
         {"tutorial1",          new Content("Clique e desenhe estruturas na plataforma.")},
         {"tutorial2",          new Content("Use triângulos para torná-lo sólido.")},
         {"tutorial3",          new Content("Use materiais sólidos ou de suporte sempre que necessário.")},
         {"tutorial3a",         new Content("De suporte")},
         {"tutorial3b",         new Content("Rígido")},
         {"tutorial4",          new Content("Clique no botão e teste seu design.")},
         {"tutorial5",          new Content("Fortalecer pontos fracos.")},
         {"tutorial6",          new Content("Use os botões de apagar / desfazer quando você cometer um erro.")},
         {"tutorial7",          new Content("Salve seus projetos com os botões Salvar e Carregar.")},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("Desbloqueado")},
         {"unlocked0",          new Content("Ferro desbloqueado!")},
         {"unlocked1",          new Content("Aço desbloqueado!")},
         {"unlocked2",          new Content("Corda desbloqueada!")},
         {"unlocked3",          new Content("Fio desbloqueado!")},
         {"unlocked4",          new Content("Fibra de carbono desbloqueada!")},
         {"unlocked_0" ,        new Content("Muito mais forte mas também mais pesado.\nUse com sabedoria.",45) },
         {"unlocked_1" ,        new Content("Muito mais forte, muito mais longo, mas caro.",45) },
         {"unlocked_2" ,        new Content("Alongar !") },
         {"unlocked_3" ,        new Content("Mais duro! Mais poderoso!") },
         {"unlocked_4" ,        new Content("Elástico, leve!\nExtremamente poderoso!") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"reward",             new Content("Reward")},
         {"result0",            new Content("Erro de rede!\nTente novamente mais tarde ou verifique a conexão com a Internet.")},
         {"result1",            new Content("Anúncios ignorados!\nPor favor, assista a todos os anúncios para receber o prêmio.")},
         {"result2",            new Content("Recompensa obtida!")},
         {"result3",            new Content("Hint unlocked!")},
         {"achievement1",       new Content("Rookie: Derrote os 5 primeiros níveis.")},
         {"achievement2",       new Content("Challenger: Derrote os primeiros 15 níveis.")},
         {"achievement3",       new Content("Finalizador: Derrote todos os níveis clássicos.")},
         {"achievement4",       new Content("Hardcore: Derrote todos os níveis clássicos e níveis de bônus.")},
         {"achievement5",       new Content("Nenhuma corda: Derrote todos os níveis enquanto não estiver usando corda / arame.")},
         {"achievement6",       new Content("Colecionador: Derrote todos os níveis com pelo menos 2 estrelas." )},
         {"achievement7",       new Content("Obsessivo: Derrote todos os níveis com 3 estrelas." ) },
         {"warning0" ,new Content("Desenhe alguns feixes de pontos de ancoragem.")},
         {"warning1" ,new Content("O progresso é salvo.")},
         {"warning2" ,new Content("Jogo carregado com sucesso.")},
         {"warning3" ,new Content("Nível bem sucedido.")},
         {"warning4" ,new Content("Essa área não é permitida.")},
         {"warning5" ,new Content("Não sobrou dinheiro.")},
         {"warning6" ,new Content("Todos os itens removidos.")},
         {"warning7" ,new Content("Nenhum jogo salvo.")},
         {"warning8" ,new Content("Jogo salvo corrompido.")},
         {"quittomain",         new Content("Você quer fechar o jogo?")}
    };

    /// <summary>
    /// Arabic table. Only the "restartmenu" value is passed through ArabicSupport.ArabicFixer.Fix,
    /// and that call runs once, while the static field initializers execute. Every other Arabic
    /// value is stored exactly as written, and t returns it without further processing. The unlock
    /// entries hold English text. The table carries no font-size overrides, so every LangFontFixer
    /// call under Arabic uses the caller's size.
    /// </summary>
    static readonly Dictionary<string, Content> arabic = new Dictionary<string, Content>()
    {
         {"welcome",            new Content("مرحبا بك في Epic Bridge Builder!")},
         {"selectdevice",       new Content("اختر جهازك للحصول على أفضل تجربة.")},
         {"credits",            new Content("المبدعين")},
         {"achievement",        new Content("الإنجازات")},
         {"admin",              new Content("Debug")},
         {"designandcode",      new Content("التصميم والترميز: Jordan Vale")},
         {"kevin",              new Content("'Drankin Song' \n by Kevin MacLeod (نسخة: 3.0)")},
         {"select",             new Content("لعبة اختيار")},
         {"classic",            new Content("كلاسيكي")},
         {"sandbox",            new Content("منطقة الاختبار")},
         {"special",            new Content("خاص")},
         {"levelselect",        new Content("مستوى حدد")},
         {"level",              new Content("مستوى")},
         {"yes",                new Content("نعم")},
         {"no",                 new Content("لا")},
         {"next",               new Content("التالى")},
         {"finish",             new Content("إنهاء")},
         {"before",             new Content("سابق")},
         {"restart",            new Content("إعادة بدء")},
         {"restartmenu",        new Content(ArabicSupport.ArabicFixer.Fix("هل تريد حقًا البدء من جديد؟ \n سيتم فقدان التقدم."))},
         {"quit",               new Content("استقال")},
         {"quitmenu",           new Content("هل تريد حقًا العودة إلى القائمة الرئيسية؟ \n سيتم فقد تقدمك.")},
         {"noask",              new Content("لا تسأل مرة أخرى")},
         {"levelsuccessful",    new Content("المستوى ناجح!")},
         {"finishedmenu",       new Content("عمل جيد")},
         {"finishedmenu2",      new Content("مستوى الانتهاء")},
         {"levelfail",          new Content("انتهت اللعبة!")},
         {"failedmenu",         new Content("أنت فشلت")},
         {"failedmenu2",        new Content("حاول مرة أخري؟")},
         {"ratetheapp",         new Content("قيمنا")},
         {"ratetext",           new Content("نحن سعداء أنك تستمتع! يرجى النظر في معدل لنا وإعطاء مراجعة. انها حقا تساعد كثيرا.")},
         {"later",              new Content("في وقت لاحق")},
         {"rate",               new Content("معدل!")},
         {"load",               new Content("جار التحميل")},
         {"loadmenu",           new Content("هل تريد حقاً تحميل اللعبة المحفوظة؟ \n سيتم فقد تقدمك.")},
         {"save",               new Content("حفظ")},
         {"savemenu",           new Content("سيتم الكتابة فوق التقدم الخاص بك إلى واحدة موجودة. هل تريد الاستمرار؟")},
         {"options",            new Content("خيارات")},
         {"optionsmenu",        new Content("مستوى الصوت")},
         {"optionsmenu2",       new Content("مستوى الموسيقى")},
         {"optionsmenu3",       new Content("جودة الصورة")},
         {"optionsmenu4",       new Content("حساسية التكبير")},
         {"optionsmenu5",       new Content("عوض")},
         {"optionsmenu6",       new Content("مزدوج انقر فوق حذف")},
         {"optionsmenu7",       new Content("واجهة المستخدم الكبيرة")},
         {"tutorial",           new Content("الدورة التعليمية")},
         {"tutorial1",          new Content("انقر واسحب الحزم عبر المستوى.")},
         {"tutorial2",          new Content("استخدم مثلثات لجعلها صلبة.")},
         {"tutorial3",          new Content("استخدم مواد صلبة أو داعمة عند الضرورة.")},
         {"tutorial3a",         new Content("يدعم")},
         {"tutorial3b",         new Content("صلب")},
         {"tutorial4",          new Content("انقر فوق هذا الزر واختبر الجسر الرائع الخاص بك.")},
         {"tutorial5",          new Content("فرض نقاط الضعف إذا حدث خطأ ما.")},
         {"tutorial6",          new Content("استخدم أزرار المقاصة / الرجوع عند ارتكاب الأخطاء.")},
         {"tutorial7",          new Content("استخدم أزرار الحفظ / التحميل عند إنشاء تحفة فنية.")},
         {"tutorial8",          new Content("Use the lifting force of the water to balance the bridge.")},
         {"unlocked",           new Content("Unlocked")},
         {"unlocked0",          new Content("Iron Unlocked !")},
         {"unlocked1",          new Content("Steel Unlocked !")},
         {"unlocked2",          new Content("Rope Unlocked !")},
         {"unlocked3",          new Content("Wire Unlocked !")},
         {"unlocked4",          new Content("Carbon-fiber Unlocked !")},
         {"unlocked_0" ,        new Content("Much stronger but also heavier. \nUse wisely.") },
         {"unlocked_1" ,        new Content("Much stronger, longer but costly.") },
         {"unlocked_2" ,        new Content("Stretches !") },
         {"unlocked_3" ,        new Content("More stiff! More powerfull!") },
         {"unlocked_4" ,        new Content("Springy, light !\nExtremely powerful!") },
         {"a_unlocked0" ,new Content("Rookie")},
         {"a_unlocked1" ,new Content("Challenger")},
         {"a_unlocked2" ,new Content("Finisher")},
         {"a_unlocked3" ,new Content("Hardcore")},
         {"a_unlocked4" ,new Content("No rope")},
         {"a_unlocked5" ,new Content("Collector")},
         {"a_unlocked6" ,new Content("Obsessive")},
         {"reward",             new Content("مكافأة")},
         {"result0",            new Content("خطأ في الشبكة! \n الرجاء إعادة المحاولة لاحقًا أو التحقق من اتصال الإنترنت.")},
         {"result1",            new Content("تم تخطي الإعلانات! \n الرجاء مشاهدة الإعلانات بأكملها للحصول على الجائزة.")},
         {"result2",            new Content("مكافأة حصل!")},
         {"result3",            new Content("تلميح غير مقفلة!")},
         {"achievement1",       new Content("المبتدئ: اهزم أول 5 مستويات.")},
         {"achievement2",       new Content("تشالنجر: هزم أول 15 مستوى.")},
         {"achievement3",       new Content("التشطيب: اهزم جميع المستويات الكلاسيكية.")},
         {"achievement4",       new Content("المتشددين: هزيمة جميع المستويات الكلاسيكية ومستويات المكافأة.")},
         {"achievement5",       new Content("لا حبل: هزيمة جميع المستويات في حين لا تستخدم حبل / سلك.")},
         {"achievement6",       new Content("جامع النجوم: اهزم كل المستويات بنجمتين على الأقل." )},
         {"achievement7",       new Content("الهوس: هزيمة جميع المستويات مع 3 نجوم." ) },
         {"warning0" ,new Content("ارسم بعض العصي من نقاط الربط.")},
         {"warning1" ,new Content("يتم حفظ التقدم.")},
         {"warning2" ,new Content("تم تحميل اللعبة بنجاح.")},
         {"warning3" ,new Content("المستوى ناجح.")},
         {"warning4" ,new Content("هذا المجال غير مسموح به.")},
         {"warning5" ,new Content("أي مبلغ من المال اليسار.")},
         {"warning6" ,new Content("كل العناصر التي تمت إزالتها.")},
         {"warning7" ,new Content("لا توجد ألعاب محفوظة.")},
         {"warning8" ,new Content("اللعبة المحفوظة تالفة.")},
         {"quittomain",         new Content("هل تريد إغلاق اللعبة؟")}
    };
    //to get dictionary by current language
    public static Dictionary<string, Content> getDictionary()
    {
        // Starts at 0, and the switch below sets it on every path of the first-run branch, so this
        // starting value is never stored. This local is the number written to PlayerPrefs.
        int lang = 0;
        // Starting at english guarantees a non-null result even when the stored-number switch
        // further down matches nothing.
        Dictionary<string, Content> cont = english;
        // GetInt returns the given default of -1 when the key is absent. It also returns -1 when
        // -1 was stored explicitly, for example through ChangeLang(-1), so detection then runs
        // again and overwrites that value.
        if (PlayerPrefs.GetInt("lang", -1) == -1)
        {
            cont = english;

            // Application.systemLanguage reports the device language as a SystemLanguage value.
            // Only the eight cases below are mapped; any other value, for example
            // SystemLanguage.Italian, falls to the default case and gets English.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    cont = english;
                    // The cast stores the enum's underlying integer, so the numbers in PlayerPrefs
                    // stay tied to the Lang enum. Renumbering its members would make previously
                    // saved choices point at different tables.
                    lang = (int)Lang.ENLISH;
                    break;

                // Each case must set both the table and the matching Lang number, so that the
                // stored value selects the same table on the next call through the else branch
                // below.
                case SystemLanguage.Turkish:
                    cont = turkish;
                    lang = (int)Lang.TURKISH;
                    break;

                case SystemLanguage.German:
                    cont = german;
                    lang = (int)Lang.GERMAN;
                    break;

                case SystemLanguage.Russian:
                    cont = russian;
                    lang = (int)Lang.RUSSIAN;
                    break;

                case SystemLanguage.Spanish:
                    cont = spanish;
                    lang = (int)Lang.SPANISH;
                    break;

                case SystemLanguage.French:
                    cont = french;
                    lang = (int)Lang.FRENCH;
                    break;

                case SystemLanguage.Portuguese:
                    cont = portuguese;
                    lang = (int)Lang.PORTUGUESE;
                    break;

                // The Arabic case must stay in step with the Arabic case in getLang, otherwise
                // getLang and getDictionary would report different languages for the same device.
                case SystemLanguage.Arabic:
                    cont = arabic;
                    lang = (int)Lang.ARABIC;
                    break;

                // A device language with no table of its own is stored as English too, so later
                // calls return English even if the device language changes.
                default:
                    cont = english;
                    lang = (int)Lang.ENLISH;
                    break;
            }
            // Storing the detected number makes every later call take the else branch. For
            // example, the first run on a German device writes (int)Lang.GERMAN, and later
            // switching the device to French keeps German until ChangeLang writes another value.
            PlayerPrefs.SetInt("lang", lang);
            // PlayerPrefs.Save writes the preferences to storage at once, rather than leaving the
            // write to Unity's own flush, such as on application quit.
            PlayerPrefs.Save();
        }
        else
        {
            // GetInt without a default returns 0 for a missing key, but the check above ensures a
            // value other than -1 is stored here.
            lang = PlayerPrefs.GetInt("lang");
            // There is no default case, so a stored number outside the eight cases, such as 99,
            // leaves cont at english. getLang would still return 99 for that same stored value.
            switch (lang)
            {
                case (int)Lang.ENLISH: cont = english; break;
                case (int)Lang.TURKISH: cont = turkish; break;
                case (int)Lang.GERMAN: cont = german; break;
                case (int)Lang.RUSSIAN: cont = russian; break;
                case (int)Lang.SPANISH: cont = spanish; break;
                case (int)Lang.FRENCH: cont = french; break;
                case (int)Lang.PORTUGUESE: cont = portuguese; break;
                case (int)Lang.ARABIC: cont = arabic; break;

            }
        }
        // Returns the shared static instance, not a copy. readonly protects only the field
        // reference, so a caller that adds entries or edits a Content's text or fontSize changes
        // them for every later lookup in this language.
        return cont;
    }

    //get lang value
    public static int getLang() {
        // Starts at 0, and every path of the switch below overwrites it before it is returned.
        int lang = 0;
        // Same check as in getDictionary: -1 when nothing is stored, or when -1 was stored
        // deliberately.
        if (PlayerPrefs.GetInt("lang", -1) == -1)
        {
            // Repeats the device-language mapping of getDictionary without choosing a table. Both
            // switches must be changed together when a language is added, or this number and the
            // returned table would disagree.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    lang = (int)Lang.ENLISH;
                    break;

                case SystemLanguage.Turkish:
                    lang = (int)Lang.TURKISH;
                    break;

                case SystemLanguage.German:
                    lang = (int)Lang.GERMAN;
                    break;

                case SystemLanguage.Russian:
                    lang = (int)Lang.RUSSIAN;
                    break;

                case SystemLanguage.Spanish:
                    lang = (int)Lang.SPANISH;
                    break;

                case SystemLanguage.French:
                    lang = (int)Lang.FRENCH;
                    break;

                case SystemLanguage.Portuguese:
                    lang = (int)Lang.PORTUGUESE;
                    break;

                case SystemLanguage.Arabic:
                    lang = (int)Lang.ARABIC;
                    break;

                // Unmatched device languages report English, matching the default case in
                // getDictionary.
                default:
                    lang = (int)Lang.ENLISH;
                    break;
            }
            // Nothing is written here. Until getDictionary or ChangeLang stores a value, each call
            // repeats the detection and can follow a change in the device language.
            return lang;
        }
        // Returns the stored number as it is, including values that getDictionary does not map; a
        // stored 99 comes back as 99 even though the table used is English.
        return PlayerPrefs.GetInt("lang");
    }
    // translate function for easier implementing
    public static string t(string key)
    {

        // Filled by TryGetValue; it stays null when the key is missing.
        Content cont;

        // getDictionary runs on every call, so each translation reads PlayerPrefs, and the first
        // call on a fresh install also detects the language and writes it.
        if (getDictionary().TryGetValue(key, out cont))
        {
            // Only the text is returned; the entry's font size is applied through LangFontFixer
            // instead.
            return cont.text;
        }
        // Logs the missing key so the absent entry can be identified in the console. The key
        // usually exists in one table but not in the active one.
        Debug.Log(key);
        // Debug.Break pauses play mode in the Unity Editor, which stops the game at the moment a
        // missing key is requested.
        Debug.Break();
        // Callers receive null, not the key or an English fallback, so they must cope with a null
        // string for any key missing from the active table.
        return null;
    }
    
    /// <summary>
    /// Stores the chosen number without range checks and without calling PlayerPrefs.Save. The
    /// value only takes effect on the next getDictionary, getLang or t call, because none of them
    /// cache a table. A number that matches no Lang case leaves getDictionary returning English,
    /// and -1 makes the next getDictionary call detect the device language again and store that
    /// instead.
    /// </summary>
    public static void ChangeLang(int choosenLanguage) {
        // Writes the same key that getDictionary and getLang read, which is the only link between
        // this method and them.
        PlayerPrefs.SetInt("lang", choosenLanguage);
    }

    //just simple check functione
    public static void MakeSure() {
        // Logs the entry count of each table so that tables which gained or lost entries stand
        // out. Equal counts do not prove the tables hold the same keys, since one table could lack
        // a key another has while holding an extra one.
        Debug.Log("en :" + english.Count);
        Debug.Log("tr :" + turkish.Count);
        Debug.Log("ge :" + german.Count);
        Debug.Log("ru :" + russian.Count);
        Debug.Log("sp :" + spanish.Count);
        Debug.Log("fr :" + french.Count);
        Debug.Log("pq :" + portuguese.Count);
        // Each line uses a short label before the count; the labels are only log text and play no
        // part in any lookup.
        Debug.Log("ar :" + arabic.Count);
    }
    //use this to make SOME spesific languages look better
    public static int LangFontFixer(string key, int fontSize){
        // Stays null if the key is missing, because TryGetValue sets its out argument to the
        // default value on failure.
        Content cont;
        // The result of TryGetValue is ignored on purpose: a missing key is handled by the null
        // check below, with no log and no pause, unlike t.
        getDictionary().TryGetValue(key, out cont);
        // Uses the entry's own size only when the key exists in the active table and its fontSize
        // is nonzero. For example, under Russian, LangFontFixer("next", 50) finds 35 and passes
        // 35, while LangFontFixer("yes", 50) finds 0 and passes 50.
        if (cont != null && cont.fontSize != 0)
        {
            // The override goes through Tool.FontFixer in the same way as the fallback does, so
            // both paths receive the same adjustment from that method.
            return Tool.FontFixer(cont.fontSize);
        }
        else
        {
            // Reached for a missing key or an entry built without a size, so the caller's fontSize
            // decides.
            return Tool.FontFixer(fontSize);
        }
    }
}
