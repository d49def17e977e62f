namespace Parse {} 
