namespace com.renvonix.design {
/**
* The AxisInfoHolder class is used in the computation of an AxisXYZ instance and IMember
* object for transporting desktop client input information between the user interface and the
* corresponding AxisInformation classes that drive the logic of a series.
*/
public abstract class AxisInfoHolder : GeometryInfoHolder {    
}
}
