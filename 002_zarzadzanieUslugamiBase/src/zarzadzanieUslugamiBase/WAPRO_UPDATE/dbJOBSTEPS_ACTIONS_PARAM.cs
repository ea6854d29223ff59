/*
 * Maps one stored parameter of an action: its position lp, owning action, name, text value and
 * type code. WykonajMetode sorts the parameters by lp and uses param_type to convert the text
 * value, except for reserved names. typ_parametru gives a Polish display label for the type.
 */
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    [PersistentAttribute("WAPROERP_US_JOBSTEPS_ACTIONS_PARAM")]
    public class dbJOBSTEPS_ACTIONS_PARAM : XPLiteObject
    {

        private int fid;
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        /// <summary>
        /// Position in the parameter list; parameters are passed in ascending lp order.
        /// </summary>
        private int flp;
        public int lp
        {
            get { return flp; }
            set { SetPropertyValue<int>("lp", ref flp, value); }
        }

        private dbJOBSTEPS_ACTIONS faction_id;
        [Association("dbJOBSTEPS_ACTIONS_PARAMReferencesdbJOBSTEPS_ACTIONS")]
        public dbJOBSTEPS_ACTIONS action_id
        {
            get { return faction_id; }
            set { SetPropertyValue<dbJOBSTEPS_ACTIONS>("action_id", ref faction_id, value); }
        }

        private string fname;
        [Size(255)]
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }

        private string fvalue;
        public string value
        {
            get { return fvalue; }
            set { SetPropertyValue<string>("value ", ref fvalue, value); }
        }

        /// <summary>
        /// tekst is 0, liczba_calkowita 1, liczba_dziesietna 2 and data_czas implicitly 3; XPO
        /// stores enums as their integer values, so changing these numbers changes how existing
        /// rows are read.
        /// </summary>
        public enum typy_parametrow
        {
            tekst=0,
            liczba_calkowita=1,
            liczba_dziesietna=2,
            data_czas,

        }

        private typy_parametrow fparam_type;
        public typy_parametrow param_type
        {
            get { return fparam_type; }
            set { SetPropertyValue<typy_parametrow>("param_type ", ref fparam_type, value); }
        }

        /// <summary>
        /// Any param_type outside the three listed cases, tekst included, falls to the text label.
        /// </summary>
        public string typ_parametru
        {
            get
            {
                switch (param_type)
                {
                    case typy_parametrow.data_czas:
                        return "Data i czas";

                    case typy_parametrow.liczba_calkowita:
                        return "Liczba całkowita";

                    case typy_parametrow.liczba_dziesietna:
                        return "Liczba dziesiętna";

                    default:
                        return "Wartość tekstowa";
                }
            }
        }

        public dbJOBSTEPS_ACTIONS_PARAM(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }
}
