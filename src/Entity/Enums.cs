/*
 * Declares small enums in two namespaces: request method, row or column, and zoom direction under
 * Entity, then table dimension and zoom level under Enums.
 */
namespace TalneTor.Entity {
    
    
    public enum EMethod {
        
        POST = 0,
        
        GET = 1,
    }
    
    public enum ERowColumnType {
        
        ROW = 0,
        
        COLUMN = 1,
    }
    
    public enum EZoomType {
        
        ZoomIn = 0,
        
        ZoomOut = 1,
    }
}

namespace TalneTor.Enums {
    
    
    public enum ETableDimensionType {
        
        ROW = 0,
        
        COLUMN = 1,
        
        PAGE = 2,
    }
    
    public enum EZoomLevel {
        
        One = 0,
        
        All = 1,
    }
}
