-- The price the player pays, in yuan, for a charge the server prices in fen (GameMgr.ConvertChargePrice
-- for the TpSdk's payParams.price, "in yuan"; qkSDKPay converts the same server price by / 100).
function ConvertChargePrice(price, platform, channel)
    return math.floor(price / 100)
end
