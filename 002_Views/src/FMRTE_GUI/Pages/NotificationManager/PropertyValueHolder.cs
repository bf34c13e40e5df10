using FMRTE_Framework.DataManagment;
using FMRTE_GUI.Properties;
using System;
using System.Reflection;
using System.Xml.Serialization;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.Pages.NotificationManager
{
    /// <summary>
    /// Armazena o valor de uma propriedade (instAtt ou atts) de jogador ou staff
    /// e as demais informações para monitoramento da mudança desta propriedade
    /// ao longo do tempo.
    /// </summary>
    public class PropertyValueHolder
    {
        /// <summary>
        /// Id do jogador ou staff que possui a propriedade.
        /// </summary>
        public int ObjectID
        {
            get { return _objectID; }
            set { _objectID = value; }
        }

        /// <summary>
        /// Classe que possui a propriedade.
        /// </summary>
        [XmlIgnore]
        public Type ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }
        
        /// <summary>
        /// Caminho completo no espaço da perpriedade ("teamPlayer.Physicals.Stamina").
        /// </summary>
        public string PropertyFullPath
        {
            get { return _propertyFullPath; }
            set { _propertyFullPath = value; }
        }

        /// <summary>
        /// Forma como a mudança da propriedade deve ser tratada.
        /// </summary>
        public ValueChangeType ChangeType
        {
            get { return _changeType; }
            set { _changeType = value; }
        }

        /// <summary>
        /// Tipo de atualização esperada do atributo. 
        /// </summary>
        public AttributeTriggerKind TriggerKind
        {
            get { return _triggerKind; }
            set { _triggerKind = value; }
        }

        /// <summary>
        /// Valor desejado para ativação do evento.
        /// </summary>
        public object DesiredValue
        {
            // Complete needs this to hold a whole number, because the result of GetInt is unboxed
            // as int.
            get { return _value; }
            set { _value = value; }         
        }

        /// <summary>
        /// Flag sinalizando se o evento disparou alguma vez.
        /// </summary>
        public bool FiredOnce
        {
            get { return _FiredOnce; }
            set { _FiredOnce = value; }
        }

        /// <summary>
        /// Nome do objeto que comtém a propriedade monitorada.
        /// </summary>
        [XmlIgnore]
        public string ObjectName
        {
            get { return _objectName; }
            set { _objectName = value; }
        }

        /// <summary>
        /// Nome internacionalizado da propriedade ("Velocidade").
        /// </summary>
        [XmlIgnore]
        public string PropertyIntName
        {
            get { return _propertyIntName; }
            set { _propertyIntName = value; }
        }

        /// <summary>
        /// Valor atual da propriedade.
        /// </summary>
        [XmlIgnore]
        public Object Value
        {
            get
            {
                if ((PropertyObject == null) || Property == null)
                    return null;
                else
                    return Property.GetValue(PropertyObject, null);
            }
        }

        /// <summary>
        /// Valor inicial da propriedade para comparação.
        /// </summary>
        public Object InitialValue
        {
            get
            {
                return initialValue;
            }
            set
            {
                initialValue = value;
            }
        }

        /// <summary>
        /// Testa se o valor desejado da propriedade foi atingido e o status
        /// do monitoramento / comportamento do teste dos valores.
        /// </summary>
        public bool Complete
        {            
            get
            {
                object intValue = GetInt(this.Value);
                object intInit = GetInt(this.initialValue);
                object intDesired = GetInt(this.DesiredValue);
                return ((intInit != null) && (intValue != null)) ?
                            CompareIntegers((int)intInit, (int)intValue, (int)intDesired) :
                            false;

            }            
        }

        /// <summary>
        /// Testa se valor do atributo passa no teste estabelecido.
        /// </summary>
        /// <param name="init">Valor inicial da propriedade.</param>
        /// <param name="current">Valor atual da propriedade.</param>
        /// <param name="desired">Valor desejado da propriedade para ativação.</param>
        /// <returns>True se o valor atendeu ao critério</returns>
        private bool CompareIntegers(int init, int current, int desired)
        {
            switch (this.ChangeType)
            {
                // GreaterThan and LesserThan include the target. Increment measures growth from
                // the initial value: with init 12 and desired 3, it becomes true at 15.
                // HasChanged, HasIncreased and HasDecreased ignore desired.
                case ValueChangeType.Equal:
                    return desired == current;
                case ValueChangeType.GreaterThan:
                    return current >= desired;
                case ValueChangeType.LesserThan:
                    return current <= desired;
                case ValueChangeType.Increment:
                    return (current - init) >= desired;
                case ValueChangeType.HasChanged:
                    return current != init;
                case ValueChangeType.HasIncreased:
                    return  current > init;
                case ValueChangeType.HasDecreased:
                    return current < init;
            }
            // Any other ChangeType never completes.
            return false;            
        }

        /// <summary>
        /// Converte o valor passado para inteiro caso o valor só possua parte inteira.
        /// Caso contrário retorna null.
        /// </summary>
        /// <param name="xx">Valor.</param>
        /// <returns>Valor convertido a inteiro ou null caso não seja possível.</returns>
        private object GetInt(object xx)
        {
            // Values that are not IConvertible throw here. Fractions give null: 12.0 gives 12, but
            // 12.4 converts to 12 and 12.4 != 12, so the result is null.
            if (xx == null)
                return null;
            IConvertible obj = (IConvertible)xx;
            int i = Convert.ToInt32(obj);
            if (Convert.ToDouble(obj) != Convert.ToDouble(i))
            {
                return null;
            }
            return i;
        }

        #region Construtores
        /// <summary>
        /// Construtor do holder.
        /// </summary>
        /// <param name="propPath">Caminho da propriedade</param>
        /// <param name="obj">Objeto que contém a propriedade.</param>
        /// <param name="prop">PropertyInfo da propriedade.</param>
        /// <param name="objectID">Id do objeto que contém a propriedade.</param>
        /// <param name="t">Tipo da classe que contém a propriedade.</param>
        /// <param name="ct">Modo de comparação com o valor para ativação do evento.</param>
        /// <param name="trig">Tipo de evolução esperado da propriedade.</param>
        public PropertyValueHolder(string propPath, Object obj, PropertyInfo prop, int objectID, Type t, ValueChangeType ct, AttributeTriggerKind trig)
        {            
            this.PropertyObject = obj;
            this.Property = prop;
            this.ObjectID = objectID;
            this.ObjectType = t;
            this.PropertyFullPath = propPath;
            this.ChangeType = ct;
            this.FiredOnce = false;
            // This must follow the PropertyObject and Property assignments, because Value reads
            // through them. Done earlier, it would store null.
            this.initialValue = this.Value;
            this.TriggerKind = trig;                              
            // These are display names only and are XmlIgnore, so ReAssign sets PropertyIntName and
            // ObjectType again after loading.
            this.PropertyIntName = Common.GetPropertyInternationalizedName(propPath, string.Empty);
        }

        public PropertyValueHolder()
        {
        }
        #endregion

        /// <summary>
        /// Representação no formato de texto.
        /// </summary>
        /// <returns>String contendo informações sobre a classe</returns>
        public override string ToString()
        {
            return "ObjectID=" + ObjectID + ";ObjectType=" + ObjectType.ToString() + ";Value=" + this.Value;
        }

        /// <summary>
        /// Zera as informações de monitoramento do atributo.
        /// </summary>
        internal void Reset()
        {
            this.FiredOnce = false;
            // The current value becomes the new baseline, so Increment and the Has* checks measure
            // from now.
            this.initialValue = this.Value;
        }

        /// <summary>
        /// Recarrega do novo AppDomain a objeto para monitoramento pelo holder e o PropertyInfo da propriedade sendo monitorada.
        /// </summary>
        /// <param name="subscrivedEventType">Tipo do evento monitorado.</param>
        /// <returns>True caso o recarregamento tenha dado certo.</returns>
        internal bool ReAssign(SubscrivedEventType subscrivedEventType)
        {
            // PropertyObject and Property are private and are not written to XML, so after loading
            // Value returns null until this succeeds.
            Object obj = null;
            PropertyInfo prop;
            Object propObj;

            ///Busca o novo objeto monitorado no espaço da classe (Player, Staff, etc)
            switch (subscrivedEventType)
            {
                case SubscrivedEventType.Player:
                    obj = ObjectManager.Players.Find(p => p.ID == this.ObjectID);
                    break;
                case SubscrivedEventType.Staff:
                    obj = ObjectManager.NonPlayingStaff.Find(p => p.ID == this.ObjectID);
                    break;
                case SubscrivedEventType.Club:
                    obj = ObjectManager.Clubs.Find(p => p.ID == this.ObjectID);
                    break;
                // Other event types find no object and return false.
                default:
                    break;
            }

            if (obj == null)
                return false;

            ///Busca a referência da propriedade na nova variável
            prop = ((BaseObject)obj).GetObjectProperty(this.PropertyFullPath, out propObj);
            if (prop == null)
                return false;

            ///Atribui as variáveis locais ao espaço novo
            this.PropertyObject = propObj;
            this.Property = prop;
            this.ObjectType = obj.GetType();
            this.PropertyIntName = Common.GetPropertyInternationalizedName(this.PropertyFullPath, string.Empty);

            return true;
        }

        /// <summary>
        /// Referência ao objeto que possui a propriedade.
        /// </summary>
        [XmlIgnore]
        private object PropertyObject = null;

        /// <summary>
        /// PropertyInfo da propriedade propriamente dita.
        /// </summary>
        [XmlIgnore]
        private PropertyInfo Property = null;
        private int _objectID;
        private System.Type _objectType;
        private string _propertyFullPath;
        private ValueChangeType _changeType;
        private AttributeTriggerKind _triggerKind;
        private object _value;
        private bool _FiredOnce;
        private string _objectName;
        private string _propertyIntName;
        
        /// <summary>
        /// Valor inicial da proprieadde para comparação.
        /// </summary>
        private Object initialValue = null;

    } // PropertyValueHolder
}
