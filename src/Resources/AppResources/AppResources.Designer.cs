#pragma warning disable 1591

namespace SyroRa.Resources.AppResources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache usata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyroRa.Resources.AppResources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a APPLICAZIONE .
        /// </summary>
        internal static string ApplicationInfo_Title {
            get {
                return ResourceManager.GetString("ApplicationInfo_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2. Cosa occorre per aver successo nell&apos;uso dell&apos;applicazione.
        /// </summary>
        internal static string ApplicationInfoView_Domanda1 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 3. Quali delle destinazioni contenute nel Monitor sono classificabili come Pronto Soccorso?.
        /// </summary>
        internal static string ApplicationInfoView_Domanda2 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4. Qual è la provenienza dei dati presenti su SyroRa e qual è il riferimento normativo?.
        /// </summary>
        internal static string ApplicationInfoView_Domanda3 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 5. Quali riferimenti mi indica?.
        /// </summary>
        internal static string ApplicationInfoView_Domanda4 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 6. Cosa si intende per Azienda Sanitaria Locale?.
        /// </summary>
        internal static string ApplicationInfoView_Domanda5 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 7. Cosa è il Nexus?.
        /// </summary>
        internal static string ApplicationInfoView_Domanda6 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8. Chi sono i Soggetti coinvolti e chi ne effettua la manutenzione?.
        /// </summary>
        internal static string ApplicationInfoView_Domanda7 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Domanda7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Le purtroppo frequenti criticità evidenziano l’importanza della mappa per un sistema di trasporto intelligente dei pazienti che coinvolga le componenti laboratoriali e diagnostiche del paziente. Si ricorda, inoltre, come l’attività emergenziale oltre ad essere largamente influenzata da scelte volontarie dovute a legami amicali, di reciprocità, di convenienza varia e spesso assolutamente immotivata, deve sottostare a scelte di opportunità professionale..
        /// </summary>
        internal static string ApplicationInfoView_Risposta1 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Risposta1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il progetto vede una partnership attiva, interfaccia ideale con le regolamentazioni di settore. Per l’emergenza sanitaria, la tempestività dei trasporti potrebbe essere affidata ai mezzi VVF poiché dotati di adeguata attrezzatura e in aree ormai ben collaudate dell’isola. Il monitoraggio continuo dell’emergenza e dell’utilizzazione del mezzo va nell’ottica della trasparenza e verificabilità dei percorsi effettuati. Uno degli aspetti considerati dagli algoritmi di ottimizzazione  riguarda l’acclività del territorio, che all’interno delle reti stradali rappresenta un elemento di rilievo ai fini delle prestazioni dei mezzi in percorrenza. Maggiori informazioni sulla dimensione tecnologica relative al progetto sono disponibili all’interno del sito web [resto della stringa troncato]&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_Risposta2 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Risposta2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quelli che vengono elencati nella sezione Pronto Soccorso. I riferimenti normativi a cui si tenta di uniformarsi nell’individuazione dei Pronto Soccorso sono i seguenti: Accordo Stato Regioni rep. 259/CSR del 24-11-2016, DCA RAS n. 30/9 del 9/7/2020, DCA RAS n. 1/9 del 15/1/2019, Allegato 1 DCA RAS n. 16 del 28/03/2017..
        /// </summary>
        internal static string ApplicationInfoView_Risposta3 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Risposta3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SyroRa si sostanzia in una mappa liberamente accessibile delle stutture sanitarie e dei pronto soccorso in Regione Autonoma della Sardegna che riceve i dati raccolti e commentati dal sistema informativo sanitario regionale. In generale i dati consolidati che concorrono alla realizzazione del SyroRa derivano dal flusso informativo corrente del processo di pianificazione e programmazione della RAS/AS/Ospedali..
        /// </summary>
        internal static string ApplicationInfoView_Risposta4 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Risposta4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;I soggetti coinvolti sono il Committente del progetto, l’Esecutore della manutenzione evolutiva e l’Assistente Professionale di Sistema. Soggetto compentente della pubblicazione sui servizi web è la Direzione Generale&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_Risposta5 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Risposta5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;Le ASL sono aziende sanitarie locali facenti capo rispettivamente a una città o provincia le quali erogano i LEA (Livelli Essenziali di Assistenza) come stabilito nella L.R. 28/7/2006 n.10, sentito il parere della Consulta Regionale delle Comunità Locali.&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_Risposta6 {
            get {
                return ResourceManager.GetString("ApplicationInfoView_Risposta6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;GEN&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_SiglaGenerale {
            get {
                return ResourceManager.GetString("ApplicationInfoView_SiglaGenerale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;PED&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_SiglaPediatrico {
            get {
                return ResourceManager.GetString("ApplicationInfoView_SiglaPediatrico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;SPE&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_SiglaSpecialistico {
            get {
                return ResourceManager.GetString("ApplicationInfoView_SiglaSpecialistico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;Sigla dei PS presenti sul territorio per trattare situazioni di emergenza con codice di priorità assegnato diverso dal bianco (GEN)&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_TipoPsGenerale {
            get {
                return ResourceManager.GetString("ApplicationInfoView_TipoPsGenerale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;Sigla dei PS presenti sul territorio per trattare situazioni di emergenza con codice di priorità assegnato diverso dal bianco (PED)&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_TipoPsPediatrico {
            get {
                return ResourceManager.GetString("ApplicationInfoView_TipoPsPediatrico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;Sigla dei PS presenti sul territorio per trattare situazioni di emergenza con codice di priorità assegnato diverso dal bianco (SPE)&quot;;.
        /// </summary>
        internal static string ApplicationInfoView_TipoPsSpecialistico {
            get {
                return ResourceManager.GetString("ApplicationInfoView_TipoPsSpecialistico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lingua italiana.
        /// </summary>
        internal static string AppShell_LinguaItaliana {
            get {
                return ResourceManager.GetString("AppShell_LinguaItaliana", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Segui il gruppo Facebook.
        /// </summary>
        internal static string AppShell_SeguiciSu {
            get {
                return ResourceManager.GetString("AppShell_SeguiciSu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SyroRa.
        /// </summary>
        internal static string AppShell_Title {
            get {
                return ResourceManager.GetString("AppShell_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserisci un indirizzo.
        /// </summary>
        internal static string ChoosePositionView_InserisciIndirizzo {
            get {
                return ResourceManager.GetString("ChoosePositionView_InserisciIndirizzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Applicazione destinata ai cittadini per la localizzazione delle strutture sanitarie in Regione Autonoma della Sardegna, con visualizzazione, del pronto soccorso generale disponibile..
        /// </summary>
        internal static string CreditsView_Label1 {
            get {
                return ResourceManager.GetString("CreditsView_Label1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il Sistema Informativo Sanitario Regionale si occupa della pubblicazione sul territorio dei dati contenuti nel SyroRa fruibili tramite le API open. È Soggetto compentente della pubblicazione sui servizi web la Direzione Generale per cui l’applicativo di consultazione dei dati dei PS è principalmente concepito per popolazione e per una platea di utilizzatori di APP. Il prodotto contiene elementi tecnologici evolutivi parimenti sviluppati all’interno dell’iniziativa europea Project Safer: algoritmi di ottimizzazione del percorso e scambio dati in ottica Nexus, Interventi Assistiti da Te [resto della stringa troncato]&quot;;.
        /// </summary>
        internal static string CreditsView_Label2 {
            get {
                return ResourceManager.GetString("CreditsView_Label2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generale.
        /// </summary>
        internal static string CustomFilterControl_Generale {
            get {
                return ResourceManager.GetString("CustomFilterControl_Generale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pediatrico.
        /// </summary>
        internal static string CustomFilterControl_Pediatrico {
            get {
                return ResourceManager.GetString("CustomFilterControl_Pediatrico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specialistico.
        /// </summary>
        internal static string CustomFilterControl_Specialistico {
            get {
                return ResourceManager.GetString("CustomFilterControl_Specialistico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tutti.
        /// </summary>
        internal static string CustomFilterControl_Tutti {
            get {
                return ResourceManager.GetString("CustomFilterControl_Tutti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attesa minore di bianco.
        /// </summary>
        internal static string CustomOrderByControl_AttesaBianco {
            get {
                return ResourceManager.GetString("CustomOrderByControl_AttesaBianco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attesa minore di verde.
        /// </summary>
        internal static string CustomOrderByControl_AttesaVerde {
            get {
                return ResourceManager.GetString("CustomOrderByControl_AttesaVerde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Solo percorrenza.
        /// </summary>
        internal static string CustomOrderByControl_SoloPercorrenza {
            get {
                return ResourceManager.GetString("CustomOrderByControl_SoloPercorrenza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valore null non valido.
        /// </summary>
        internal static string ExceptionMessageNullString {
            get {
                return ResourceManager.GetString("ExceptionMessageNullString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile aprire impostazioni. Apri manualmente le impostazioni GPS..
        /// </summary>
        internal static string ImpossibleToOpenSettings {
            get {
                return ResourceManager.GetString("ImpossibleToOpenSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vai al pronto soccorso.
        /// </summary>
        internal static string LabelGoToPs {
            get {
                return ResourceManager.GetString("LabelGoToPs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni.
        /// </summary>
        internal static string MapView_VaiAlleImpostazioni {
            get {
                return ResourceManager.GetString("MapView_VaiAlleImpostazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegli un indirizzo.
        /// </summary>
        internal static string Menu_ChoosePosition {
            get {
                return ResourceManager.GetString("Menu_ChoosePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Crediti.
        /// </summary>
        internal static string Menu_Credits {
            get {
                return ResourceManager.GetString("Menu_Credits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mappa.
        /// </summary>
        internal static string Menu_Map {
            get {
                return ResourceManager.GetString("Menu_Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Informazioni applicazione.
        /// </summary>
        internal static string Menu_ResearchForAsl {
            get {
                return ResourceManager.GetString("Menu_ResearchForAsl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Social.
        /// </summary>
        internal static string Menu_Social {
            get {
                return ResourceManager.GetString("Menu_Social", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Elenco strutture.
        /// </summary>
        internal static string Menu_StructureList {
            get {
                return ResourceManager.GetString("Menu_StructureList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Condizioni di utilizzo.
        /// </summary>
        internal static string Menu_UseConditions {
            get {
                return ResourceManager.GetString("Menu_UseConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Funzionalità &apos;Aggiorna&apos; limitata a 1 volta ogni 10 secondi, in osservanza del limite sui dati scaricabili dal sito regionale..
        /// </summary>
        internal static string MessaggeFunzionalitaLimitate {
            get {
                return ResourceManager.GetString("MessaggeFunzionalitaLimitate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OK.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pronto Soccorso.
        /// </summary>
        internal static string ProntoSoccorso_Title {
            get {
                return ResourceManager.GetString("ProntoSoccorso_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ERRORE.
        /// </summary>
        internal static string Stringa_Errore {
            get {
                return ResourceManager.GetString("Stringa_Errore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa Arancione.
        /// </summary>
        internal static string StructureDetailsView_CodiceArancione {
            get {
                return ResourceManager.GetString("StructureDetailsView_CodiceArancione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa Azzurro.
        /// </summary>
        internal static string StructureDetailsView_CodiceAzzurro {
            get {
                return ResourceManager.GetString("StructureDetailsView_CodiceAzzurro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa Bianco.
        /// </summary>
        internal static string StructureDetailsView_CodiceBianco {
            get {
                return ResourceManager.GetString("StructureDetailsView_CodiceBianco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa Giallo.
        /// </summary>
        internal static string StructureDetailsView_CodiceGiallo {
            get {
                return ResourceManager.GetString("StructureDetailsView_CodiceGiallo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa Rosso.
        /// </summary>
        internal static string StructureDetailsView_CodiceRosso {
            get {
                return ResourceManager.GetString("StructureDetailsView_CodiceRosso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa Verde.
        /// </summary>
        internal static string StructureDetailsView_CodiceVerde {
            get {
                return ResourceManager.GetString("StructureDetailsView_CodiceVerde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Presidio ospedaliero.
        /// </summary>
        internal static string StructureDetailsView_DescrizionePresidioOspedaliero {
            get {
                return ResourceManager.GetString("StructureDetailsView_DescrizionePresidioOspedaliero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pronto soccorso.
        /// </summary>
        internal static string StructureDetailsView_DescrizionePS {
            get {
                return ResourceManager.GetString("StructureDetailsView_DescrizionePS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In arrivo da 118.
        /// </summary>
        internal static string StructureDetailsView_InArrivo118 {
            get {
                return ResourceManager.GetString("StructureDetailsView_InArrivo118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In attesa.
        /// </summary>
        internal static string StructureDetailsView_InAttesa {
            get {
                return ResourceManager.GetString("StructureDetailsView_InAttesa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo.
        /// </summary>
        internal static string StructureDetailsView_Indirizzo {
            get {
                return ResourceManager.GetString("StructureDetailsView_Indirizzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In visita.
        /// </summary>
        internal static string StructureDetailsView_InVisita {
            get {
                return ResourceManager.GetString("StructureDetailsView_InVisita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a * La media di arrivo rappresenta il tempo medio, applicabile a livello generale, di spostamento verso il presidio da parte di un&apos;ambulanza del 118 partendo da una posizione generica. Il dato incide sulla priorità del percorso del mezzo dell&apos;emergenza sanitaria. Se il dato del presidio è stato valorizzato è indicato con un diverso colore nel dettaglio (arancio o verde).
        /// </summary>
        internal static string StructureDetailsView_NotaInFondoPagina {
            get {
                return ResourceManager.GetString("StructureDetailsView_NotaInFondoPagina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Note.
        /// </summary>
        internal static string StructureDetailsView_Note {
            get {
                return ResourceManager.GetString("StructureDetailsView_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa.
        /// </summary>
        internal static string StructureDetailsView_TempoAttesa {
            get {
                return ResourceManager.GetString("StructureDetailsView_TempoAttesa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Struttura.
        /// </summary>
        internal static string StructureDetailsView_TitoloPaginaDettaglio {
            get {
                return ResourceManager.GetString("StructureDetailsView_TitoloPaginaDettaglio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Avvia navigatore mappa per PS.
        /// </summary>
        internal static string StructureDetailsView_VaiAlProntoSoccorso {
            get {
                return ResourceManager.GetString("StructureDetailsView_VaiAlProntoSoccorso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La geolocalizzazione risulta non attivata.
        /// </summary>
        internal static string StructureListView_AvvisoGelocalizzazioneOff {
            get {
                return ResourceManager.GetString("StructureListView_AvvisoGelocalizzazioneOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stata trovata alcuna struttura che risponda ai criteri di ricerca attivi: indirizzo ricercato, tipologia PS, tipologia familiare.
        /// </summary>
        internal static string StructureListView_AvvisoNessunRisultatoTrovato {
            get {
                return ResourceManager.GetString("StructureListView_AvvisoNessunRisultatoTrovato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non ci sono strutture in Sardegna in linea con le impostazioni correnti. Puoi provare a cercare strutture al di fuori dei confini regionali.
        /// </summary>
        internal static string StructureListView_AvvisoNessunRisultatoTrovatoSardegna {
            get {
                return ResourceManager.GetString("StructureListView_AvvisoNessunRisultatoTrovatoSardegna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Filtro.
        /// </summary>
        internal static string StructurelistView_Filtra {
            get {
                return ResourceManager.GetString("StructurelistView_Filtra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ordinamento.
        /// </summary>
        internal static string StructureListView_Ordina {
            get {
                return ResourceManager.GetString("StructureListView_Ordina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Arrivo stimato.
        /// </summary>
        internal static string StructureListView_TempArrivoStimato {
            get {
                return ResourceManager.GetString("StructureListView_TempArrivoStimato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Azzurro.
        /// </summary>
        internal static string StructureListView_TempAttesaCodAzzurro {
            get {
                return ResourceManager.GetString("StructureListView_TempAttesaCodAzzurro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bianco.
        /// </summary>
        internal static string StructureListView_TempAttesaCodBianco {
            get {
                return ResourceManager.GetString("StructureListView_TempAttesaCodBianco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verde.
        /// </summary>
        internal static string StructureListView_TempAttesaCodVerde {
            get {
                return ResourceManager.GetString("StructureListView_TempAttesaCodVerde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di percorso.
        /// </summary>
        internal static string StructureListView_TipoPercorso {
            get {
                return ResourceManager.GetString("StructureListView_TipoPercorso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lista PS.
        /// </summary>
        internal static string StructureListView_Title {
            get {
                return ResourceManager.GetString("StructureListView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1. Cosa è SyroRa?.
        /// </summary>
        internal static string UseConditionsView_Label {
            get {
                return ResourceManager.GetString("UseConditionsView_Label", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
