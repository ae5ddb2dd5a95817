/*
 * Wraps a COM ActiveX control in a Windows Forms AxHost so .NET code can call its fingerprint and
 * image methods. AxHost builds the control from the class id passed to the constructor, then calls
 * AttachInterfaces, which casts the created object to the _SigIDp1 interface and stores it in ocx.
 * Each public method checks ocx for null and throws InvalidActiveXStateException if the control is
 * not attached. Otherwise it passes its arguments and return value through unchanged. CreateSink
 * links an AxSigIDp1EventMulticaster to the control's __SigIDp1 connection point, and DetachSink
 * later breaks that link through the stored cookie.
 */
namespace AxSigIDp{
/// <summary>
/// The ClsidAttribute value matches the string given to the base constructor, so the designer and
/// the runtime refer to the same COM class.
/// </summary>
[System.Windows.Forms.AxHost.ClsidAttribute("{9012363a-66f2-49a0-b4ca-04782547bab0}")]
[System.ComponentModel.DesignTimeVisibleAttribute( true)]
public class AxSigIDp1 : System.Windows.Forms.AxHost {
        /// <summary>
        /// Set only by AttachInterfaces. It stays null if the cast there fails, and then every
        /// forwarding method throws.
        /// </summary>
        SigIDp._SigIDp1 ocx;
        /// <summary>
        /// Created in CreateSink and handed to the control as the event sink object.
        /// </summary>
        AxSigIDp1EventMulticaster eventMulticaster;
        /// <summary>
        /// Returned when the sink is connected, and used by DetachSink to disconnect. It stays null
        /// if CreateSink failed; the Disconnect call then throws a NullReferenceException, which
        /// the empty catch absorbs.
        /// </summary>
        System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
    public AxSigIDp1() : base("9012363a-66f2-49a0-b4ca-04782547bab0"){}
    /// <summary>
    /// Because the parameter is ref, the control may write a value back into milliseconds, and the
    /// caller sees that value after the call.
    /// </summary>
    public virtual  void SetDialogDelay(ref short milliseconds) {
    // The (object) cast makes this a plain reference check. Without an attached control, the call
    // fails at once with the method name and MethodInvoke kind rather than a
    // NullReferenceException inside the call.
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDialogDelay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    this.ocx.SetDialogDelay(ref milliseconds);
    }
    public virtual  bool ConnectQuery() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConnectQuery", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    bool ret = this.ocx.ConnectQuery();
    return ret;
    }
    public virtual  short GetDialogDelay() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDialogDelay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.GetDialogDelay();
    return ret;
    }
    /// <summary>
    /// Like the other short-returning methods, this passes back the control's status code without
    /// change and gives it no meaning of its own.
    /// </summary>
    public virtual  short ValidateFingerprintString(ref string strFingerprint) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ValidateFingerprintString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.ValidateFingerprintString(ref strFingerprint);
    return ret;
    }
    public virtual  short SetIdentificationFingerprint() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetIdentificationFingerprint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.SetIdentificationFingerprint();
    return ret;
    }
    public virtual  short CloseIdentificationFingerprint() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseIdentificationFingerprint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CloseIdentificationFingerprint();
    return ret;
    }
    public virtual  short IdentifyUser(ref string strFingerprint) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IdentifyUser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.IdentifyUser(ref strFingerprint);
    return ret;
    }
    public virtual  short GetFingerprintFile(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFingerprintFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.GetFingerprintFile(ref strFile);
    return ret;
    }
    /// <summary>
    /// Returns whatever string the control produces, with no conversion or null handling here.
    /// </summary>
    public virtual  string GetFingerprintString() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFingerprintString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    string ret = this.ocx.GetFingerprintString();
    return ret;
    }
    public virtual  short ValidateFingerprintFile(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ValidateFingerprintFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.ValidateFingerprintFile(ref strFile);
    return ret;
    }
    public virtual  short CreateBmp(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateBmp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CreateBmp(ref strFile);
    return ret;
    }
    public virtual  short CreateJpg(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateJpg", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CreateJpg(ref strFile);
    return ret;
    }
    public virtual  short CreateLowResBmp(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateLowResBmp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CreateLowResBmp(ref strFile);
    return ret;
    }
    public virtual  short CreateLowResJpg(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateLowResJpg", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CreateLowResJpg(ref strFile);
    return ret;
    }
    public virtual  short CreateTif(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateTif", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CreateTif(ref strFile);
    return ret;
    }
    public virtual  short CreateLowResTif(ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateLowResTif", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.CreateLowResTif(ref strFile);
    return ret;
    }
    public virtual  string GetBmpString() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBmpString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    string ret = this.ocx.GetBmpString();
    return ret;
    }
    /// <summary>
    /// Returns the COM result as a plain object, so the caller must cast it to the type it expects.
    /// </summary>
    public virtual  object GetBmpBufferBytesLowRes() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBmpBufferBytesLowRes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    object ret = this.ocx.GetBmpBufferBytesLowRes();
    return ret;
    }
    public virtual  object GetBmpBufferBytes() {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBmpBufferBytes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    object ret = this.ocx.GetBmpBufferBytes();
    return ret;
    }
    /// <summary>
    /// Both strings are passed by reference, so the control may rewrite either one before the call
    /// returns.
    /// </summary>
    public virtual  short SetBmpString(ref string strBmpString, ref string strFile) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBmpString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    short ret = this.ocx.SetBmpString(ref strBmpString, ref strFile);
    return ret;
    }

    /// <summary>
    /// AxHost calls this to hook up control events. It reads ocx, so it depends on AttachInterfaces
    /// having run first. Any exception is discarded, which leaves cookie unset and no sink
    /// connected.
    /// </summary>
    protected override void CreateSink() {
        try {
            this.eventMulticaster = new AxSigIDp1EventMulticaster(this);
            this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SigIDp.__SigIDp1));
        }
        catch (System.Exception ) {
        }
    }

    /// <summary>
    /// AxHost calls this when event hookup is torn down. A failure to disconnect is ignored, so
    /// teardown continues.
    /// </summary>
    protected override void DetachSink() {
        try {
            this.cookie.Disconnect();
        }
        catch (System.Exception ) {
        }
    }
    /// <summary>
    /// GetOcx returns the underlying COM object. If it does not implement _SigIDp1, the cast
    /// exception is ignored and ocx stays null.
    /// </summary>
    protected override void AttachInterfaces() {
        try {
            this.ocx = ((SigIDp._SigIDp1)(this.GetOcx()));
        }
            catch (System.Exception ) {
        }
    }
}

/// <summary>
/// ClassInterfaceType.None makes COM see only the implemented __SigIDp1 interface, with no
/// generated class interface.
/// </summary>
[System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.None)]
public class AxSigIDp1EventMulticaster : SigIDp.__SigIDp1 {
    
    /// <summary>
    /// Back-reference to the owning host, set once in the constructor.
    /// </summary>
    private AxSigIDp1 parent;
    
    public AxSigIDp1EventMulticaster(AxSigIDp1 parent) {
        this.parent = parent;
    }
}
}
