/// <summary>
/// Three plain records: a dated bonus amount, one customer's check-in details, and an extra
/// checkout service with its price.
/// </summary>
public struct BonusRecDef
{
    public string date;
    public string name;
    public double bonus;
}

public struct CheckInInfoDef {
    public string Name;
    public string Phone;
    public string PhoneCarrier;
    public string DOB;
    public string HasAppointment;
    public string AgreePolicy;
    public string ServiceName;
    /// <summary>
    /// isOKCmdHit starts false in a new value.
    /// </summary>
    public bool isOKCmdHit;
    public string ServiceType;
}

public struct CheckOutOtherMenuDef {
    public string serviceType;
    public string servicePrice;
}
